/// <summary>
/// 一時停止できるもの(Rootが子から集めて呼ぶ)
/// </summary>
public interface IPause
{
    void Suspend();
    void Resume();
}
