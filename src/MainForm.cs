using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace StandaloneEditor
{
	/// <summary>
	/// The editor window: a thumbnail button per material file on the left, the selected
	/// material's values in a property grid on the right.
	/// </summary>
	unsafe public class MainForm : Form
	{
		internal SplitContainer split = new SplitContainer();
		internal PropertyGrid grid = new PropertyGrid();
		internal PropertyHelper helper = new PropertyHelper();

		/// <summary>
		/// The command line names the folder of material files; without one it is Materials one
		/// level up, beside the Textures and Shaders folders. Runs the form until it closes.
		/// </summary>
		public MainForm(string commandLine)
		{
			this.Text = "Standalone Material Editor";
			this.Size = new Size(800, 600);
			this.split.Dock = DockStyle.Fill;
			this.grid.Dock = DockStyle.Fill;
			this.grid.SelectedObject = this.helper.Properties;
			this.split.Panel2.Controls.Add(this.grid);
			this.Controls.Add(this.split);

			string folder = commandLine.Trim().Trim('"').Trim();
			if (folder.Length == 0)
			{
				folder = Path.Combine("..", "Materials");
			}
			if (Directory.Exists(folder))
			{
				string[] files = Directory.GetFiles(folder, "*.mat");
				Array.Sort(files, StringComparer.Ordinal);
				foreach (string file in files)
				{
					ConfigFile* config = (ConfigFile*)Module1.@new(96u);
					fixed (byte* name = Encoding.Default.GetBytes(file + "\0"))
					{
						Module1.LoadConfigFile(config, (sbyte*)name);
					}
					MatWrapper material = new MatWrapper();
					material.file = file;
					material.NativeMaterial = (Material*)config;
					ThumbNailButton button = new ThumbNailButton();
					button.formRef = this;
					button.fileName = file;
					button.Text = Path.GetFileName(file);
					button.Tag = material;
					button.Dock = DockStyle.Top;
					button.Click += new EventHandler(this.ThumbnailClick);
					this.split.Panel1.Controls.Add(button);
					// Docking goes from the back of the panel's list, so the front one lies lowest.
					button.BringToFront();
				}
			}
			Application.Run(this);
		}

		private void ThumbnailClick(object sender, EventArgs e)
		{
			foreach (ThumbNailButton thumbnail in this.split.Panel1.Controls)
			{
				thumbnail.ClearToBlack();
			}
			ThumbNailButton button = (ThumbNailButton)sender;
			button.ForeColor = Color.Yellow;
			this.helper.ShowMaterial((MatWrapper)button.Tag);
			this.grid.Refresh();
		}
	}
}
