using System.Reflection;

[assembly: AssemblyVersion(Calbelia.Pen.ProductInfo.Version)]
