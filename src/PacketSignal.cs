/*
 * Control signal of four bytes: type, confirmation flag, signal code and previous stage count. A
 * packet built from a count stays invalid with code 0 until a Set method picks a signal and
 * rebuilds the bytes, and the Is methods test the decoded code.
 */
using UnityEngine;

public class PacketSignal : NetworkPacket
{
	protected const int DATA_SIZE = 4;

	protected const byte SIGNAL_NEXT = 1;
	protected const byte SIGNAL_DEAD = 2;
	protected const byte SIGNAL_READY = 3;
	protected const byte SIGNAL_PING = 4;
	protected const byte SIGNAL_QUIT = 5;

	protected byte mSignal;
	protected byte mPreviousCount;

	public PacketSignal (byte[] data) : base()
	{
		mData = data;

		if (data != null && data.Length >= DATA_SIZE && data[0] == TYPE_SIGNAL) 
		{
			// Code 0 means no signal was chosen, so such a packet is rejected even when the rest
			// is well formed.
			if (data [2] != 0) 
			{
				mSignal = mData [2];
				mConfirmation = (mData [1] == 1);
				mPreviousCount = mData [3];
			} 
			else 
			{
				mInvalid = true;
			}
		} 
		else 
		{
			mInvalid = true;
		}
	}

	public PacketSignal(int previous) : base()
	{
		mSignal = 0;
		mInvalid = true;
		mPreviousCount = (byte)previous;

		CreateDataBytes ();
	}

	/// <summary>
	/// Called after each change, because the byte array is a snapshot of the fields and they do not
	/// update it.
	/// </summary>
	protected void CreateDataBytes()
	{
		byte confirmation = (byte)(mConfirmation ? 1 : 0);

		mData = new byte[] { TYPE_SIGNAL, confirmation, mSignal, mPreviousCount };
	}

	public void SetDead()
	{
		mInvalid = false;
		mSignal = SIGNAL_DEAD;
		CreateDataBytes ();
	}

	public void SetNext()
	{
		mInvalid = false;
		mSignal = SIGNAL_NEXT;
		CreateDataBytes ();
	}

	public void SetReady()
	{
		mInvalid = false;
		mSignal = SIGNAL_READY;
		CreateDataBytes ();
	}

	public void SetQuit()
	{
		mInvalid = false;
		mSignal = SIGNAL_QUIT;
		CreateDataBytes ();
	}

	public void SetPing()
	{
		mInvalid = false;
		mSignal = SIGNAL_PING;
		CreateDataBytes ();
	}

	public bool IsDead()
	{
		return mSignal == SIGNAL_DEAD;
	}

	public bool IsNext()
	{
		return mSignal == SIGNAL_NEXT;
	}

	public bool IsQuit()
	{
		return mSignal == SIGNAL_QUIT;
	}

	public bool IsPing()
	{
		return mSignal == SIGNAL_PING;
	}

	public bool IsReady()
	{
		return mSignal == SIGNAL_READY;
	}

	public int GetPreviousStagesCount()
	{
		return mPreviousCount;
	}
}
