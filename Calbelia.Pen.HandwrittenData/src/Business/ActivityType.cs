/*
 * Bit flags for activity kinds; All (447) is the OR of every nonzero member, and no member uses
 * 64.
 */
namespace Calbelia.Pen.HandwrittenData.Business
{
	#region Activity
	
	public enum ActivityType : uint
	{		 
        None     =  0,
		EMail    =  1,  
		Note     =  2,  
		ToDo     =  4,  
		Calendar =  8,  
		PostIt   = 16,  
		Custom   = 32,
        Training =128,
		Drawing  =256,
		All      =447
	}
	#endregion
}
