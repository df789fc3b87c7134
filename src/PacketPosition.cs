/*
 * Position message of 19 bytes: type, input byte and a six-bit cell mask, then time, x, y and z as
 * four-byte floats at offsets 3, 7, 11 and 15. One constructor parses and checks received bytes,
 * and the other stamps the current Time.time and encodes local state. DirectionToByte and
 * ByteToDirection map directions to and from the codes 1 to 4.
 */
using UnityEngine;
using System;

public class PacketPosition : NetworkPacket
{
	protected const int DATA_SIZE = 19;

	protected float mX;
	protected float mY;
	protected float mZ;
	protected float mTime;

	protected bool[][] mCells;

	protected byte mInput;

	public PacketPosition(byte[] data) : base()
	{
		mData = data;

		if (data != null && data.Length >= DATA_SIZE && data[0] == TYPE_POSITION) 
		{
			mInput = data [1];
			mTime = BitConverter.ToSingle (data, 3);
			mX = BitConverter.ToSingle (data, 7);
			mY = BitConverter.ToSingle (data, 11);
			mZ = BitConverter.ToSingle (data, 15);

			// Bits 0-2 hold cells[0][0..2] and bits 3-5 hold cells[1][0..2]. Taking off 32, 16, 8,
			// 4, 2 and 1 in turn decodes them, so 34 sets cells[1][2] and cells[0][1].
			byte cells = data [2];

			mCells = new bool[2][];
			mCells [0] = new bool[3];
			mCells [1] = new bool[3];

			if (cells >= 32) 
			{
				mCells[1][2] = true;
				cells -= 32;
			}

			if (cells >= 16) 
			{
				mCells[1][1] = true;
				cells -= 16;
			}

			if (cells >= 8) 
			{
				mCells[1][0] = true;
				cells -= 8;
			}

			if (cells >= 4) 
			{
				mCells[0][2] = true;
				cells -= 4;
			}

			if (cells >= 2) 
			{
				mCells[0][1] = true;
				cells -= 2;
			}

			if (cells >= 1) 
			{
				mCells[0][0] = true;
			}

			// A packet with any non-finite coordinate or time is flagged invalid, even though
			// every byte was read.
			mInvalid = float.IsInfinity (mX) || float.IsNaN (mX) || float.IsInfinity (mY) || float.IsNaN (mY) || float.IsInfinity (mZ) || float.IsNaN (mZ)
				|| float.IsInfinity (mTime) || float.IsNaN (mTime);
		} 
		else 
		{
			mInvalid = true;
		}
	}

	/// <summary>
	/// cells must have at least two rows of three, because all six entries are read.
	/// </summary>
	public PacketPosition(byte input, float x, float y, float z, bool[][] cells) : base()
	{
		mX = x;
		mY = y;
		mZ = z;
		mCells = cells;

		mInput = input;
		mTime = Time.time;

		byte[] xBytes = BitConverter.GetBytes (mX);
		byte[] yBytes = BitConverter.GetBytes (mY);
		byte[] zBytes = BitConverter.GetBytes (mZ);

		byte[] timeBytes = BitConverter.GetBytes (mTime);

		byte cellData = 0;

		if (mCells [0] [0])
			cellData ++;
		if (mCells [0] [1])
			cellData += 2;
		if (mCells [0] [2])
			cellData += 4;

		if (mCells [1] [0])
			cellData += 8;
		if (mCells [1] [1])
			cellData += 16;
		if (mCells [1] [2])
			cellData += 32;

		// Each float goes in at offset 3 plus the lengths of the floats written before it, which
		// gives the layout the parsing constructor reads.
		mData = new byte[DATA_SIZE];

		for (int i = 0; i < timeBytes.Length; i++) 
		{
			mData [3 + i] = timeBytes [i];
		}

		for (int i = 0; i < xBytes.Length; i++) 
		{
			mData [3 + timeBytes.Length + i] = xBytes [i];
		}

		for (int i = 0; i < yBytes.Length; i++) 
		{
			mData [3 + timeBytes.Length + xBytes.Length + i] = yBytes [i];
		}

		for (int i = 0; i < zBytes.Length; i++) 
		{
			mData [3 + timeBytes.Length + xBytes.Length + zBytes.Length + i] = zBytes [i];
		}

		mData [0] = TYPE_POSITION;
		mData [2] = cellData;
		mData [1] = mInput;
	}

	public float GetTime()
	{
		return mTime;
	}

	public byte GetInput()
	{
		return mInput;
	}

	public bool[][] GetCells()
	{
		return mCells;
	}

	public Vector3 GetPosition()
	{
		return new Vector3 (mX, mY, mZ);
	}

	public static byte DirectionToByte(Direction direction)
	{
		// Any direction other than the four compass values encodes as 0.
		byte source = 0;
		if (direction == Direction.NORTH) 
		{
			source = 1;
		}
		else if (direction == Direction.EAST) 
		{
			source = 2;
		} 
		else if (direction == Direction.SOUTH) 
		{
			source = 3;
		}
		else if (direction == Direction.WEST) 
		{
			source = 4;
		}

		return source;
	}

	public static Direction ByteToDirection(byte source)
	{
		// 0 and any unrecognised code decode to NORTH.
		Direction direction = Direction.NORTH;

		if (source == 2) 
		{
			direction = Direction.EAST;
		} 
		else if (source == 3) 
		{
			direction = Direction.SOUTH;
		} 
		else if (source == 4) 
		{
			direction = Direction.WEST;
		}

		return direction;
	}
}
