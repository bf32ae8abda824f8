/*
 * Orders Comment objects by ascending CommentID for IComparer-based sorts. Both arguments must be
 * Comment instances, which the Check.Require precondition enforces.
 */
using System;
using System.Collections;

using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.HandwrittenData.Business
{
	/// <summary>
	/// Summary description for CommentIdComparer.
	/// </summary>
	public class CommentIdComparer : IComparer
	{
		public CommentIdComparer()
		{
		}

		#region IComparer Implementation

		public int Compare(Object comment1,  Object comment2)
		{
			Check.Require.IsTrue(			comment1 is Comment
										 && comment2 is Comment,

								    		"Failed to compare this 2 objects:" 
										  + comment1 + " and " + comment2);
			// Comparing the IDs instead of subtracting them keeps the sign correct even for
			// int.MinValue and int.MaxValue.
			if (((Comment)comment1).CommentID < ((Comment)comment2).CommentID)
			{
				return -1;	
			}
			else if (((Comment)comment1).CommentID == ((Comment)comment2).CommentID)
			{
				return 0;
			}
			else
			{
				return 1;
			}

		}

		#endregion
	}
}
