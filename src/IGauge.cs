/// <summary>
/// ユニットのHPゲージ
/// </summary>
public interface IGauge
{
    /// <summary>
    /// 値を設定する(0-1)
    /// </summary>
    void SetValue(float value);
    void Show();
    void Hide();
}
