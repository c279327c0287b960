using System;

namespace FrameworkClasses.Utils
{
    public enum EnumColors
    {
        BackgroundNormal, BackgroundNormalSelect, BacgroundActive, BackgroundActiveSelect
    }

    [Flags]
    public enum EnuItemStatePossible
    {
        None = 0, Select=1, Action=2,  ALL =  Select | Action
    }
    [Flags]
    public enum EnuItemStateActual
    {
        Normal = 0, 
        Activated = 1, 
        Hide = 2,

        StateBasic = Normal | Activated ,
        /// <summary>
        /// Selected uses 0x100, clear of the low state bits, so it combines with them.
        /// </summary>
        Selected = 0x100,
        StateExt = Selected
    }
    [Flags]
    public enum EnumToChange
    {
        /// <summary>
        /// All is 247, the seven appearance flags; State (256) lies outside All and must be added
        /// explicitly.
        /// </summary>
        None = 0, Border = 1, Background = 2, Foreground = 4, Text = 16, TextStyle = 32, Bitmap = 64, Rotation = 128, State=256,  All = Border | Background | Foreground | Text | TextStyle | Bitmap | Rotation
    }
    public enum EnumActionNext { Continue, Abort }
    [Flags]
    public enum EnumOrientation
    {
        None = 0, 
        Front = 1, Back = 2,
        /// <summary>
        /// StateMask is 3; masking with it yields Front or Back while ignoring NoAnimation (256).
        /// </summary>
        StateMask = Front | Back,

        NoAnimation =256
    }

    public enum EnumGridVzhled
    {
        None = 0, Border = 1, TestLines = 2
    }


    public interface IOneItem
    {
        OneItemData Data { set; get; }
    }

}
