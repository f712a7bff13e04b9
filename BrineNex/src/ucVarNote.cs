/*
 * A variable control that adds no behaviour of its own. Both constructors only pass through to
 * ucVar and set up the designer container, and it overrides none of the value or drawing hooks.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;


namespace BrineNex {
	/// <summary>
	/// Variabile NOTE
	/// includere nel container
	/// </summary>
	public class ucVarNote : ucVar {

		/// <summary>
		/// Costruttore Variabile NOTE
		/// </summary>
		public ucVarNote() {
			InitializeComponent();
		}


		/// <summary>
		/// Costruttore Variabile NOTE
		/// </summary>
		public ucVarNote(XmlNode newXmlNode, ucPage newPage)
			: base(newXmlNode, newPage) {
			InitializeComponent();
		}


		#region Component Designer generated code
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = AutoScaleMode.Dpi;
		}
		#endregion
	}
}
