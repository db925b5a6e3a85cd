/// <summary>
/// 味方ユニットのHPゲージ.
/// </summary>
public class AllyHitPointGauge : GaugeBase, IGauge {
}
