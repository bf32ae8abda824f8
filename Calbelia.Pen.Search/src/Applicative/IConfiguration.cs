using Calbelia.Pen.HandwrittenData.Business;
using Calbelia.Pen.Search.Business;

namespace Calbelia.Pen.Search.Applicative
{
	/// <summary>
	/// IConfiguration interface
	/// </summary>
	public interface IConfiguration
	{
		//--------------------------------------------------------------------
		/// <summary>
		/// Short file name pattern
		/// </summary>
		//--------------------------------------------------------------------
		string ShortFileNamePattern { get; set; }

		//--------------------------------------------------------------------
		/// <summary>
		/// Recursive search ?
		/// </summary>
		//--------------------------------------------------------------------
		bool IsRecursive { get; set; }

		//--------------------------------------------------------------------
		/// <summary>
		/// Folder to search in
		/// </summary>
		//--------------------------------------------------------------------
		Folder Folder { get; set; }

        //--------------------------------------------------------------------
        /// <summary>
        /// Clear criteria list.
        /// </summary>
        //--------------------------------------------------------------------
        void Clear();
    
        //--------------------------------------------------------------------
        /// <summary>
        /// Add criterion to criteria list.
        /// </summary>
        //--------------------------------------------------------------------
        void Add(Criterion criterion);	
	}
}
