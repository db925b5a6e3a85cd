/*
 * Serializable voxel that converts to and from a fixed five-byte array; alpha is not stored and is
 * always restored as 255.
 */
using System;
using UnityEngine;

namespace PicaVoxel
{
	[Serializable]
	public struct Voxel
	{
		public const int BYTE_SIZE		= 5;
		public bool	Active;
		public byte	Value;
		public Color32 Color;

		// アクティブ（true/false）、ボクセル値（0～255）、色（赤/緑/青）の計5バイトのデータ構造でセーブ
		public Voxel( byte[] bytes )
		{
			// Any array not exactly five bytes long yields an inactive black voxel with value 128.
			if(bytes.Length != BYTE_SIZE)
			{
				this.Active = false;
				this.Value = 128;
				this.Color = UnityEngine.Color.black;
				return;
			}
			// Only a first byte of 1 counts as active, so 2 reads as inactive.
			this.Active = bytes[0] == 1;
			this.Value = bytes[1];
			this.Color = new Color32(bytes[2], bytes[3],bytes[4], (byte)255);

		}
			
		public byte[] ToBytes()
		{
			byte[] bytes = (new byte[BYTE_SIZE]);
			bytes[0] = (byte)(this.Active ? 1:0);
			bytes[1] = this.Value;			
			bytes[2] = this.Color.r;
			bytes[3] = this.Color.g;
			bytes[4] = this.Color.b;
			return bytes;

		}

	}
}
