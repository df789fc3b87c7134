/*
 * Base for the game's network messages, each held as a byte array whose byte 0 is a type tag and,
 * in every subclass shown, byte 1 a confirmation flag. CreatePacket hands raw bytes to the
 * matching subclass parser, TogglePacketResponse builds a reply by copying the bytes and flipping
 * that flag, and IsDataEqual compares packets byte by byte.
 */
using UnityEngine;

public abstract class NetworkPacket 
{
	protected const byte TYPE_POSITION = 1;
	protected const byte TYPE_SIGNAL = 2;
	protected const byte TYPE_STAGE = 3;
	protected const byte TYPE_COMPLETE = 4;

	protected bool mInvalid;
	protected bool mConfirmation;

	protected byte[] mData;

	protected NetworkPacket()
	{
		mInvalid = false;
		mConfirmation = false;

		mData = new byte[] {  };
	}

	public byte[] GetData()
	{
		return mData;
	}

	public bool IsInvalid()
	{
		return mInvalid;
	}

	public bool IsConfirmation()
	{
		return mConfirmation;
	}

	public uint GetSize()
	{
		return System.Convert.ToUInt32 (mData.Length);
	}

	public static NetworkPacket CreatePacket(byte[] data)
	{
		NetworkPacket packet = null;

		// Needs at least two bytes. An unknown tag yields null, and a known tag with too few bytes
		// still gives a packet, marked invalid by its constructor.
		if (data != null && data.Length > 1) 
		{
			switch (data [0]) 
			{
				case TYPE_STAGE:
				{
					packet = new PacketStage (data);
				}break;

				case TYPE_SIGNAL:
				{
					packet = new PacketSignal (data);
				}break;

				case TYPE_COMPLETE:
				{
					packet = new PacketComplete (data);
				}break;

				case TYPE_POSITION:
				{
					packet = new PacketPosition (data);
				}break;
			}
		}

		return packet;
	}

	public static NetworkPacket TogglePacketResponse(NetworkPacket packet)
	{
		byte[] parentData = packet.GetData ();
		byte[] newData = new byte[parentData.Length];

		for (int i = 0; i < parentData.Length; i++) 
		{
			newData [i] = parentData [i];
		}

		// Byte 1 becomes 0 if it was 1 and 1 for any other value, so a request turns into its
		// confirmation and back.
		newData [1] = (byte)(newData [1] == 1 ? 0 : 1);

		return CreatePacket (newData);
	}

	/// <summary>
	/// Returns true for the same reference or two nulls and false if only one is null; otherwise
	/// the arrays must match in length and in every byte.
	/// </summary>
	public static bool IsDataEqual(NetworkPacket packet1, NetworkPacket packet2)
	{
		bool equal = packet1 == packet2;

		if (!equal) 
		{
			equal = (packet1 != null && packet2 != null);

			if (equal) 
			{
				equal = packet1.Equals (packet2);

				if (!equal) 
				{
					equal = (packet1.GetData ().Length == packet2.GetData ().Length);

					for (int i = 0; i < packet1.GetData ().Length && equal; i++) 
					{
						if (packet1.GetData () [i] != packet2.GetData () [i]) 
						{
							equal = false;
						}
					}
				}
			}
		}

		return equal;
	}
}
