/*
 * Non-generic base for numbered 3D point lists: both constructors OR ItemsNumberPoint3D into the
 * caller's element type, so Double becomes ItemsNumberPoint3D | Double.
 */
using UniversalDataV3.Constants.ConstantTypes;
using UniversalDataV3.Values;

namespace UniversalDataV3.ValuesItems
{
    /// <summary>
    /// 带编号的值列表基类
    /// </summary>
    public class DataValueItemsNumberPoint3DBase : DataValueItemsNumberValueBase
    {
        public DataValueItemsNumberPoint3DBase(EnumDataValueType valueType) : base(EnumDataValueType.ItemsNumberPoint3D | valueType) { }
        public DataValueItemsNumberPoint3DBase(EnumDataValueType valueType, string name) : base(EnumDataValueType.ItemsNumberPoint3D | valueType, name) { }
    }
}
