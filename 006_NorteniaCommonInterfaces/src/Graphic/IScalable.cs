/*
 * Sets and reads a double scale, with ScaleChanged carrying the double in ObjectEventArgs.
 */
using System;

namespace Nortenia.CommonInterfaces.Graphic
{
	public interface IScalable
	{
		void SetScale ( double scale );
		double GetScale ();
		event EventHandler<Nortenia.CommonInterfaces.EventHandling.ObjectEventArgs<double>> ScaleChanged;
	}
}
