using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// The base of the schedule controls that show and edit a calendar's activities.
	/// </summary>
	public abstract class UltraScheduleControlBase : Control
	{
	}
}
