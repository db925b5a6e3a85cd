/// <summary>
/// 値の検証ができるもの
/// </summary>
public interface IValidator
{
    void Validate();
}
