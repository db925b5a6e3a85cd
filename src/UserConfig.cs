using Generic.Data;
using UnityEngine;

public delegate void OnUpdateHandler (UserConfig sender);

/// <summary>
/// ユーザー設定情報
/// </summary>
public class UserConfig : ISaveData
{
	
	/// <summary>
	/// 初期化フラグ
	/// </summary>
	private bool initialize;
    
	/// <summary>
	/// サウンドのオン/オフ
	/// </summary>
	public bool soundOn;

	/// <summary>
	/// 簡易動作モード
	/// </summary>
	public bool performanceSimple;
    
	/// <summary>
    /// Initializes a new instance of the <see cref="UserConfig"/> class.
    /// </summary>
	public UserConfig()
    {	
		// Setting SoundOn through the property saves right away, so building a UserConfig writes
		// it to storage.
		initialize = false;
		SoundOn = true;
	}

	/// <summary>
	/// データの初期化
	/// </summary>
	public void Initialize()
	{
		// Persisted, so a loaded config keeps the user's settings.
		if (initialize) {
			return;
		}

		// 初期パフォーマンスの設定
		if (SystemUtil.IsDefaultSimpleMode()) {
			performanceSimple = true;
		}

		// Saving stores the simple mode default found on first run.
		initialize = true;
		Save();
	}

	/// <summary>
	/// 保存処理
	/// </summary>
	public void Save()
	{
		// Stored under the key "UserConfig".
		SaveDataManager.Instance.Save(this);
	}
	
	/// <summary>
	/// サウンドのオン/オフを設定する
	/// </summary>
	/// <value><c>true</c> オン, <c>false</c> オフ.</value>
	public bool SoundOn
    {
		get { return soundOn; }
		set {
			soundOn = value;
			Save();
		}
		
	}

	/// <summary>
	/// 存在しない設定データのデフォルト値を作成する
	/// </summary>
	public void Expand()
	{
	}
}
