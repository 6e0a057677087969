/*
 * Shows the wait cursor on a control from construction until Dispose, which resets the control's
 * cursor once and then forgets it.
 */
namespace LANBERIO.CommonTools
{
	using System;
	using System.Windows.Forms;

	public sealed class WaitCursor : IDisposable
	{
		private Control m_pCtrl;

		public void Dispose()
		{
			if (this.m_pCtrl != null)
			{
				this.m_pCtrl.ResetCursor();
				this.m_pCtrl = null;
			}
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			if (this.m_pCtrl != null)
			{
				this.m_pCtrl.ResetCursor();
				this.m_pCtrl = null;
			}
		}

		public WaitCursor(Control pCtrl)
		{
			this.m_pCtrl = pCtrl;
			// Requires a non-null control.
			this.m_pCtrl.Cursor = Cursors.WaitCursor;
		}
	}
}
