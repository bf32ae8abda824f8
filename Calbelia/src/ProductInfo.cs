using System;


namespace Calbelia
{
	/// <summary>
	/// Contains information about product assembly information.
	/// </summary>
	/// <remarks>
	/// This class is to be used in conjunction with the VersionPatcher
	/// tool since you may have noticed the version number does not
	/// correspond to the one specified in AssemblyInfo.cs.
	/// </remarks>
	public class ProductInfo
	{
		/// <summary>
		/// Product version.
		/// </summary>
		public const string Version = "2.1.364.1" ;

		/// <summary>
		/// Company that produced product.
		/// </summary>
		public const string Company = "Calbelia Inc." ;
	
		/// <summary>
		/// Product copyright.
		/// </summary>
		public const string Copyright = "Copyright© Calbelia Inc. 2002-2003. All rights reserved." ;

		/// <summary>
		/// Product trademark.
		/// </summary>
		public const string Trademark = "Calbelia® is a registered trademark of Calbelia Inc." ;
	
		/// <summary>
		/// Compilation target.
		/// </summary>
		public const string Configuration = "Release" ;
	}
}
