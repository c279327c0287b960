using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Media3D;
using FrameworkClasses.Common;
using System.Windows.Media.Animation;

namespace FrameworkClasses.Utils
{
    public enum EnumPieceType
    {
        None = 0, Text, Image, Rectangle
    }

    [Flags]
    public enum EnumPieceVzhled
    {
        None = 0, Default = 1, Border = 2, Background = 4, Bold = 8
    }
    
    
}
