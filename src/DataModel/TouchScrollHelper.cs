/*
 * An empty class whose constructor does nothing, so it holds no state.
 */
using System.Windows.Forms;

namespace DataModel
{
	public class TouchScrollHelper
	{

		public TouchScrollHelper()
		{
			
		}
		
	}
}
