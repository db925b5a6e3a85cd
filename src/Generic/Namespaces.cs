// 参照されるだけで中身を使われていない名前空間
namespace Generic.BaseStructure
{
}

namespace Generic.DataStore
{
}

namespace Generic.Effect
{
}
