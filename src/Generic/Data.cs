namespace Generic.Data
{
    /// <summary>
    /// セーブデータ
    /// </summary>
    public interface ISaveData
    {
        /// <summary>
        /// 初回の初期データ作成
        /// </summary>
        void Initialize();

        /// <summary>
        /// 読み込み後、後から増えた項目を補う
        /// </summary>
        void Expand();
    }
}
