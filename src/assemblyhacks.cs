/*
 * Editor helpers for a property-grid UI: a three-float container, file-name editors that set up
 * open-file dialogs for textures and shaders, a holder for a native material pointer, a
 * PropertyHelper constructor that allocates a native variable block and wires a PropertyBag's
 * value events, and a thumbnail button. TextureNameEditor keeps each dialog it configures in a
 * shared static list, so RefreshDialogs can repoint all of them at a new directory, and Dispose
 * removes its own dialog from that list.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.Design;
using PropertyBags.UITypeEditors;
using PropertyBags;
using System.Collections;

internal class Float3
{
	public float X
	{
		get
		{
			return this.x;
		}
		set
		{
			this.x = value;
		}
	}
	public float Y
	{
		get
		{
			return this.y;
		}
		set
		{
			this.y = value;
		}
	}
	public float Z
	{
		get
		{
			return this.z;
		}
		set
		{
			this.z = value;
		}
	}
	public Float3(float fX, float fY, float fZ)
	{
		this.x = fX;
		this.y = fY;
		this.z = fZ;
	}
	private float x;
	private float y;
	private float z;
}

public class TextureNameEditor : FileNameEditor, IDisposable
{
	public TextureNameEditor()
	{
	}
	~TextureNameEditor()
	{
		this.Dispose(false);
	}
	public static string InitialDirectory = "..\\Textures";
	/// <summary>
	/// Shared by all instances: each InitializeDialog call appends, and only Dispose(true) removes.
	/// </summary>
	public static ArrayList dialogs = new ArrayList();
	protected OpenFileDialog myDialog;

	/// <summary>
	/// Sets the static default first, so dialogs configured later also start there, then reassigns
	/// InitialDirectory on every tracked dialog.
	/// </summary>
	public static void RefreshDialogs(string Directory)
	{
		TextureNameEditor.InitialDirectory = Directory;
		for (int i = 0; i < TextureNameEditor.dialogs.Count; i++)
		{
			((OpenFileDialog)TextureNameEditor.dialogs[i]).InitialDirectory =
				TextureNameEditor.InitialDirectory;
		}
	}
	protected override void InitializeDialog(OpenFileDialog openFileDialog)
	{
		// Holds only the latest dialog, so Dispose removes just that one from the shared list.
		this.myDialog = openFileDialog;
		TextureNameEditor.dialogs.Add(openFileDialog);
		openFileDialog.FileName = "";
		openFileDialog.InitialDirectory = TextureNameEditor.InitialDirectory;
		openFileDialog.Filter = "Image File (*.dds,*.tga,*.png,*.bmp,*.jpg,*.gif,*.avi,*.hdr) |*.dds;*.tga;*.png;*.bmp;*.jpg;*.gif;*.avi;*.hdr|All Files (*.*) | *.*";
		openFileDialog.Title = "Open Texture";
		openFileDialog.RestoreDirectory = false;
	}
	protected virtual void Dispose(bool disposing)
	{
		// The finalizer passes false, so only an explicit Dispose call touches the shared list.
		if (disposing && this.myDialog != null)
		{
			dialogs.Remove(this.myDialog);
			this.myDialog = null;
		}
	}
	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}
}
public class ShaderNameEditor : FileNameEditor
{
	public ShaderNameEditor()
	{
	}
	public static string InitialDirectory = "..\\Shaders";

	protected override void InitializeDialog(OpenFileDialog openFileDialog)
	{
		openFileDialog.FileName = "";
		openFileDialog.InitialDirectory = ShaderNameEditor.InitialDirectory;
		openFileDialog.Filter = "Shader File (*.fx) |*.fx";
		openFileDialog.Title = "Open Shader";
		openFileDialog.RestoreDirectory = false;
	}
}
unsafe public class MatWrapper
{
	public MatWrapper()
	{
		this.bRefreshMe = false;
	}
	unsafe public Material* NativeMaterial;
	public string file;
	public bool bRefreshMe;
}
unsafe public partial class PropertyHelper
{
	public PropertyHelper()
	{
		bool initialized = false;
		// Allocates 16 bytes and zeroes first, last and end, giving an empty block; a null
		// allocation leaves currentVars null.
		std.VariableBlock* storage = (std.VariableBlock*)Module1.@new(16u);
		std.VariableBlock* block;
		try 
		{
			if (storage != null)
			{
				storage->first = 0; storage->last = 0; storage->end = 0;
				block = storage;
			}
			else
			{
				block = null;
			}
			initialized = true;
		}
		finally
		{
			// initialized stays false only if the try body threw, and then the allocation is freed
			// before the exception propagates.
			if (!initialized) Module1.delete(storage);
		}
		currentVars = block;
		Properties = new PropertyBags.PropertyBag();
		// Routes the bag's GetValue and SetValue events to this helper's handlers.
		Properties.GetValue += new PropertySpecEventHandler(this.GetValue);
		Properties.SetValue += new PropertySpecEventHandler(this.SetValue);
	}
	unsafe public std.VariableBlock* currentVars;
	public PropertyBags.PropertyBag Properties;
}
public class ThumbNailButton : Button
{
	public Form formRef;
	public string fileName = null;
	public float LastTimeClicked;
	/// <summary>
	/// Removes the button from the given panel rather than from formRef; ResumeLayout(false) does
	/// not force a pending layout.
	/// </summary>
	public void RemoveFromForm(SplitterPanel formAddTo)
	{
		formAddTo.SuspendLayout();
		formAddTo.Controls.Remove(this);
		formAddTo.ResumeLayout(false);
	}
	public void Remove()
	{
		formRef.SuspendLayout();
		formRef.Controls.Remove(this);
		formRef.ResumeLayout(false);
	}
	public void ClearToBlack()
	{
		Color col = Color.Black;
		this.ForeColor = col;
	}
	/// <summary>
	/// True only while ForeColor is yellow; ClearToBlack sets black, so after it this returns
	/// false.
	/// </summary>
	public bool IsSet()
	{
		Color col = Color.Yellow;
		// Color equality also compares the name, so Color.FromArgb(255, 255, 255, 0) does not
		// equal Color.Yellow, and this returns false for it.
		return (this.ForeColor == col);
	}
}
