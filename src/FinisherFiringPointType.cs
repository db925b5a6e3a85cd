/// <summary>
/// フィニッシャーの発射位置タイプ
/// </summary>
public class FinisherFiringPointType {

	/// <summary>
	/// Finisher016 passes RIGHT as the first SetPointType argument.
	/// </summary>
	public	const	int	LEFT	= 1;
	public	const	int	CENTER	= 2;
	public	const	int	RIGHT	= 3;
}
