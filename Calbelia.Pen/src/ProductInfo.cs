using System.Resources;
using System.Runtime.CompilerServices;

namespace Calbelia.Pen
{
    public class ProductInfo
    {
        public const string Version       = "2.1.364.1";
        public const string Company       = "Calbelia Inc.";
        public const string Product       = "io pen";
        public const string Copyright     = "Copyright© Calbelia Inc. 2002-2003. All rights reserved.";
        public const string Trademark     = "Calbelia® and io™ pen are registered trademarks of Calbelia Inc.";
        public const string Configuration = "Release";

    }
}
