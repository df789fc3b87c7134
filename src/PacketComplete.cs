/*
 * Completion message of seven bytes: type, confirmation flag and previous stage count, then the
 * duration as a four-byte float at offset 3 in BitConverter's platform byte order.
 */
using System;

public class PacketComplete : NetworkPacket
{
	protected const int DATA_SIZE = 7;

	protected float mDuration;
	protected byte mPreviousCount;

	public PacketComplete(byte[] data) : base()
	{
		mData = data;

		if (data != null && data.Length >= DATA_SIZE && data[0] == TYPE_COMPLETE) 
		{
			mDuration = BitConverter.ToSingle (data, 3);
			mConfirmation = (mData[1] == 1);
			mPreviousCount = mData [2];
		} 
		else 
		{
			mInvalid = true;
		}
	}

	public PacketComplete(float duration, int previous) : base()
	{
		mInvalid = false;
		mDuration = duration;
		// The cast keeps only the low eight bits, so a count of 300 is sent as 44.
		mPreviousCount = (byte)previous;

		byte[] durationBytes = BitConverter.GetBytes (mDuration);

		mData = new byte[DATA_SIZE];

		for (int i = 0; i < durationBytes.Length; i++) 
		{
			mData [3 + i] = durationBytes [i];
		}

		mData [1] = (byte)(mConfirmation ? 1 : 0);
		mData [2] = mPreviousCount;
		mData [0] = TYPE_COMPLETE;
	}

	public float GetDuration()
	{
		return mDuration;
	}

	public int GetPreviousStagesCount()
	{
		return mPreviousCount;
	}
}
