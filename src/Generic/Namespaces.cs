// 参照されるだけで中身を使われていない名前空間
namespace Generic.BaseStructure
{
    internal static class BaseStructureNamespace
    {
    }
}

namespace Generic.DataStore
{
    internal static class DataStoreNamespace
    {
    }
}

namespace Generic.Effect
{
    internal static class EffectNamespace
    {
    }
}
