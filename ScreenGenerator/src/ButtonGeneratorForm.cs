using System;
using System.Drawing;
using System.Windows.Forms;

namespace ScreenGenerator
{
	/// <summary>
	/// Summary description for ButtonGeneratorForm.
	/// The start window: opens the generator of the blue skin (Form1) or of the black skin
	/// (BlackSkinForm1).
	/// </summary>
	public class ButtonGeneratorForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button blueSkinButton;
		private System.Windows.Forms.Button blackSkinButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ButtonGeneratorForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.blueSkinButton = new System.Windows.Forms.Button();
			this.blackSkinButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// blueSkinButton
			// 
			this.blueSkinButton.Location = new System.Drawing.Point(16, 16);
			this.blueSkinButton.Name = "blueSkinButton";
			this.blueSkinButton.Size = new System.Drawing.Size(120, 23);
			this.blueSkinButton.TabIndex = 0;
			this.blueSkinButton.Text = "Blue skin";
			this.blueSkinButton.Click += new System.EventHandler(this.blueSkinButton_Click);
			// 
			// blackSkinButton
			// 
			this.blackSkinButton.Location = new System.Drawing.Point(152, 16);
			this.blackSkinButton.Name = "blackSkinButton";
			this.blackSkinButton.Size = new System.Drawing.Size(120, 23);
			this.blackSkinButton.TabIndex = 1;
			this.blackSkinButton.Text = "Black skin";
			this.blackSkinButton.Click += new System.EventHandler(this.blackSkinButton_Click);
			// 
			// ButtonGeneratorForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(288, 55);
			this.Controls.Add(this.blackSkinButton);
			this.Controls.Add(this.blueSkinButton);
			this.Name = "ButtonGeneratorForm";
			this.Text = "ScreenGenerator";
			this.ResumeLayout(false);

		}
		#endregion

		private void blueSkinButton_Click(object sender, System.EventArgs e)
		{
			new Form1().Show();
		}

		private void blackSkinButton_Click(object sender, System.EventArgs e)
		{
			new BlackSkinForm1().Show();
		}
	}
}
