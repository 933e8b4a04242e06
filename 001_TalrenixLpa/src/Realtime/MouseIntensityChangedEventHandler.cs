/*
 * Declares a callback that reports intensity, position and voltage together.
 */
using System.Windows.Forms;

using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Realtime
{
	public delegate void MouseIntensityChangedEventHandler( int intensity, int x, int y, double voltage );
}
