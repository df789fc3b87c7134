/*
 * Stage message of four bytes: type, confirmation flag, stage number and previous stage count,
 * each number cut to one byte.
 */
using UnityEngine;

public class PacketStage : NetworkPacket
{
	protected const int DATA_SIZE = 4;

	protected byte mStage;
	protected byte mPreviousCount;

	public PacketStage (byte[] data) : base()
	{
		mData = data;

		if (data != null && data.Length >= DATA_SIZE && data[0] == TYPE_STAGE) 
		{
			mStage = mData [2];
			mPreviousCount = mData [3];
			mConfirmation = (mData [1] == 1);
		} 
		else 
		{
			mInvalid = true;
		}
	}

	public PacketStage(int stage, int previous) : base()
	{
		mStage = (byte)stage;
		mPreviousCount = (byte)previous;

		mInvalid = false;

		// A packet built here has the flag at 0, and replies get it through TogglePacketResponse.
		byte confirmation = (byte)(mConfirmation ? 1 : 0);

		mData = new byte[]{ TYPE_STAGE, confirmation, mStage, mPreviousCount };
	}

	public int GetStage()
	{
		return mStage;
	}

	public int GetPreviousStagesCount()
	{
		return mPreviousCount;
	}
}
