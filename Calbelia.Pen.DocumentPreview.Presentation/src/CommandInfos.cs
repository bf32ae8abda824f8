/*
 * Shows a message box that lists a fixed set of names in a shuffled order, with the generator
 * reseeded from the clock on every run.
 */
using System;
using Calbelia.CommandManagement;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Pen.DocumentPreview.Presentation
{
	public class CommandInfos : AbstractCommand
	{
		public CommandInfos(string commandName) : base (commandName)
		{
		}

		public override void Execute(object sender, EventArgs e)
		{
			string[] members = 
				{
					"Anna Keller",
					"Marc Dubois",
					"Sophie Laurent",
					"Paul Meyer",
					"Ravi Kumar",
					"Julien Blanc",
					"Martin Huber"
				};
			Calbelia.RandomGenerator random = Calbelia.RandomGenerator.Make();
			random.SeedWithClock();
			int index = 0;
			for (int i = 1; i <= members.Length; i++)
			{
				index = (int) random.Next(1, (ulong) members.Length);
			}
			// On pass i, position i-1 is swapped with the slot whose 1-based index random.Next
			// draws from i up to the array length, so the earlier slots stay settled as the loop
			// advances.
			for (int i = 1; i <= members.Length; i++)
			{
				index = (int) random.Next((ulong) i, (ulong) members.Length);
				Swap(ref members, i-1, index-1);
			}
			// Each name is indented by two spaces and ends with Environment.NewLine.
			string display = string.Empty;
			foreach	(string	member	in	members)
			{
				display +=	"  " + member + Environment.NewLine;
			}
			System.Windows.Forms.MessageBox.Show(display,	"IoSoftware Development Team");
		}

		/// <summary>
		/// Checks that the array is non-empty and that both indices are in range before exchanging
		/// the two elements.
		/// </summary>
		protected void Swap(ref string[] a, int i, int j)
		{
			Check.Require.IsTrue(a.Length > 0);
			Check.Require.IsTrue(i >= 0 && i < a.Length);
			Check.Require.IsTrue(j >= 0 && j < a.Length);
			string tmp = a[i];
			a[i] = a[j];
			a[j] = tmp;
			return;
		}
	}
}
