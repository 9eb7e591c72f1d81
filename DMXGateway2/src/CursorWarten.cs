using System.Windows.Forms;

namespace DMXGateway2
{
	/// <summary>
	/// This class is an usefull tool, to show a wait cursor.
	/// </summary>
	public class CursorWarten
	{
		private Form m_form;

		/// <summary>
		/// Creates a new object and invokes waitcursor by setting the form's cursor to
		/// WaitCursor.
		/// </summary>
		/// <param name="_form">System.Windows.Forms.Form</param>
		public CursorWarten(Form _form)
		{
			this.m_form = _form;
			// The wait cursor stays on the form until Clear is called, so every path after
			// construction, including error paths, must call Clear.
			this.m_form.Cursor = Cursors.WaitCursor;
		}

		/// <summary>
		/// Clears waitcursor by setting the form's cursor to <b>Default</b>.
		/// </summary>
		public void Clear()
		{
			this.m_form.Cursor = Cursors.Default;
		}
	}
}
