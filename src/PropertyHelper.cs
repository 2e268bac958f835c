/*
 * Fills a property grid with one string property per key of a material's native key and value
 * tables, and serves reads and writes of those values through native string buffers. ShowMaterial
 * rebuilds currentVars so each slot lines up with the spec at the same index, which ValueOf relies
 * on.
 */
using System;
using System.Text;
using PropertyBags;

unsafe public partial class PropertyHelper
{
	/// <summary>
	/// Suffixes, compared without case, that give a value the texture editor.
	/// </summary>
	private static readonly string[] textureExtensions = { ".dds", ".tga", ".png", ".bmp", ".jpg", ".gif", ".avi", ".hdr" };

	/// <summary>
	/// Shows a material, whose NativeMaterial is the ConfigFile read from its file: currentVars holds
	/// the address of each value string, and Properties one string spec for each key.
	/// </summary>
	public void ShowMaterial(MatWrapper material)
	{
		std.ObjectRef* keys = (std.ObjectRef*)material.NativeMaterial;
		std.ObjectRef* values = (std.ObjectRef*)((byte*)material.NativeMaterial + 16);
		Module1.DeallocatePointers((std.NativeRangeOps*)currentVars, (std.StringPool**)currentVars->first, Module1.PointerCapacity(currentVars));
		uint count = Module1.GetStringCount(keys);
		Module1.AllocateVariableBlock(currentVars, count);
		Properties.Properties.Clear();
		for (uint i = 0; i < count; i++)
		{
			std.StringPool* value = (std.StringPool*)Module1.GetElementAt(values, i);
			// Appends in the same order as specs are added below, keeping slot and spec indices
			// equal.
			currentVars->last = (int)Module1.FillPointerRange(currentVars, (std.StringPool**)currentVars->last, 1u, &value);
			string name = new string(Module1.GetBufferText(Module1.GetElementAt(keys, i)));
			string text = new string(Module1.GetBufferText((std.BufferHandle*)value));
			Type editor = null;
			// Checked first, so ".fx" wins over the texture suffixes.
			if (text.EndsWith(".fx", StringComparison.OrdinalIgnoreCase))
			{
				editor = typeof(ShaderNameEditor);
			}
			else if (Array.Exists(textureExtensions, extension => text.EndsWith(extension, StringComparison.OrdinalIgnoreCase)))
			{
				editor = typeof(TextureNameEditor);
			}
			Properties.Properties.Add(new PropertySpec(name, typeof(string), editor));
		}
	}

	private std.BufferHandle* ValueOf(PropertySpec spec)
	{
		// Slots are 4-byte addresses: the spec at index 2 reads bytes 8 to 11 past first.
		return (std.BufferHandle*)*(int*)(currentVars->first + Properties.Properties.IndexOf(spec) * 4);
	}

	private void GetValue(object sender, PropertySpecEventArgs e)
	{
		e.Value = new string(Module1.GetBufferText(ValueOf(e.Property)));
	}

	/// <summary>Replaces the value string's text, so that the material's ConfigFile holds it.</summary>
	private void SetValue(object sender, PropertySpecEventArgs e)
	{
		std.BufferHandle* buffer = ValueOf(e.Property);
		// The appended NUL terminates the text handed to ConstructText.
		fixed (byte* text = Encoding.Default.GetBytes(e.Value + "\0"))
		{
			// The buffer is rebuilt in place, so the address held in currentVars stays the same.
			Module1.DestroyBuffer(buffer);
			Module1.ConstructText(buffer, (sbyte*)text);
		}
	}
}
