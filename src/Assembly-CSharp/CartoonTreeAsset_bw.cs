/*
 * Stores a CartoonTree_bw as a BinaryFormatter byte blob inside a ScriptableObject. The blob is
 * kept in scrambled form. Serialize scrambles after writing, and DeSerialize unscrambles, copies,
 * then rescrambles so that m_Data stays in its stored form.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class CartoonTreeAsset_bw : ScriptableObject
{
	[SerializeField]
	private byte[] m_Data;

	public void Serialize(CartoonTree_bw aniTree)
	{
		BinaryFormatter binaryFormatter = new BinaryFormatter();
		MemoryStream memoryStream = new MemoryStream();
		binaryFormatter.Serialize(memoryStream, aniTree);
		m_Data = memoryStream.GetBuffer();
		Encrypt();
	}

	public CartoonTree_bw DeSerialize()
	{
		BinaryFormatter binaryFormatter = new BinaryFormatter();
		UnEncrypt();
		// The clone is taken before re-scrambling, so the stream reads the plain bytes.
		MemoryStream memoryStream = new MemoryStream((byte[])m_Data.Clone());
		Encrypt();
		return binaryFormatter.Deserialize(memoryStream) as CartoonTree_bw;
	}

	private void Encrypt()
	{
		// Swaps the first Length/100 bytes with their mirror positions from the end. For 250
		// bytes, byte 0 swaps with 249 and byte 1 with 248. Under 100 bytes nothing changes.
		// Swapping twice restores the data, so UnEncrypt repeats the same steps.
		int swapCount = m_Data.Length / 100;
		for (int i = 0; i < swapCount; i++)
		{
			byte b = m_Data[i];
			m_Data[i] = m_Data[m_Data.Length - (i + 1)];
			m_Data[m_Data.Length - (i + 1)] = b;
		}
	}

	private void UnEncrypt()
	{
		int swapCount = m_Data.Length / 100;
		for (int i = 0; i < swapCount; i++)
		{
			byte b = m_Data[i];
			m_Data[i] = m_Data[m_Data.Length - (i + 1)];
			m_Data[m_Data.Length - (i + 1)] = b;
		}
	}
}
