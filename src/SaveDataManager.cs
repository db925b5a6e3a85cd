/*
 * Lazily created singleton that saves ISaveData objects as MessagePack bytes through ES2, with the
 * type's Name as the key.
 */
using Generic.Data;
using Generic.Util;
using UnityEngine;
using System;

public class SaveDataManager
{

	private static SaveDataManager instance;

	public SaveDataManager ()
	{
	}

	public static SaveDataManager Instance
	{
		get
		{
			if (instance == null) {
				instance = new SaveDataManager();
			}

			return instance;
		}
	}
	
	public void Save<T> (T data) where T : ISaveData
	{
		byte[] binaries = MessagePackUtil.Pack(data);
		Type type = typeof(T);
		ES2.SaveRaw(binaries, type.Name);
	}
	
	public T Load<T> () where T : ISaveData, new()
	{
		Type type = typeof(T);
		
		// With no saved entry, a fresh object is built and Initialize is called on it. A loaded
		// object gets Expand instead, which lets it fill fields the stored bytes lack.
		if (!ES2.Exists(type.Name)) {
			T data = new T();
			data.Initialize();

			return data;
		}
		
		byte[] binaries = ES2.LoadRaw(type.Name);
		T result = MessagePackUtil.Unpack<T>(binaries);
		result.Expand();
		
		return result;
	}
}
