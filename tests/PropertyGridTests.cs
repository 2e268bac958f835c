/*
 * Loads material files through Module1.LoadConfigFile and shows them with PropertyHelper. The
 * tests check the grid's property names, values and picker editors, that an edit in the grid
 * reaches the native config, and that showing another material replaces the property list. A
 * second test checks the shader and texture pickers' dialog titles, filters and folders, and that
 * a disposed texture picker's dialog leaves the shared dialogs list.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Native;

public unsafe class PropertyGridTests
{
    private static MatWrapper Material(string text)
    {
        string path = Path.GetTempFileName();
        // The file is deleted right after loading, yet the values are read later, so
        // LoadConfigFile must keep them in memory.
        File.WriteAllText(path, text);
        ConfigFile* config = (ConfigFile*)New(96);
        Module1.LoadConfigFile(config, Text(path));
        File.Delete(path);
        MatWrapper material = new MatWrapper();
        // Only the native config is set. The file field stays null.
        material.NativeMaterial = (Material*)config;
        return material;
    }

    [Fact]
    public void TheGridShowsAndEditsTheMaterialsValues()
    {
        MatWrapper stone = Material("shader = Default.fx\ndiffuse = \"stone wall.png\"  specular = 0.25\n");
        PropertyHelper helper = new PropertyHelper();
        helper.ShowMaterial(stone);
        PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(helper.Properties);
        // The names follow the file's order, including the two pairs written on one line.
        Assert.Equal(new[] { "shader", "diffuse", "specular" }, properties.Cast<PropertyDescriptor>().Select(p => p.Name));
        Assert.Equal("stone wall.png", properties["diffuse"].GetValue(helper.Properties));
        Assert.IsType<ShaderNameEditor>(properties["shader"].GetEditor(typeof(UITypeEditor)));
        Assert.IsType<TextureNameEditor>(properties["diffuse"].GetEditor(typeof(UITypeEditor)));
        // A key with no picker gets no editor, so the grid shows a plain text box.
        Assert.Null(properties["specular"].GetEditor(typeof(UITypeEditor)));

        // The new 44-character value goes through the bag's SetValue handler into the native
        // config, where TryGetConfigValue reads it back into the 64-byte buffer.
        properties["diffuse"].SetValue(helper.Properties, "a much longer name for the stone texture.dds");
        sbyte* value = (sbyte*)New(64);
        Assert.True(Module1.TryGetConfigValue((ConfigFile*)stone.NativeMaterial, Text("diffuse"), value));
        Assert.Equal("a much longer name for the stone texture.dds", new string(value));

        helper.ShowMaterial(Material("bump = water_n.dds\n"));
        properties = TypeDescriptor.GetProperties(helper.Properties);
        Assert.Equal("bump", properties.Cast<PropertyDescriptor>().Single().Name);
        Assert.Equal("water_n.dds", properties["bump"].GetValue(helper.Properties));
        // Showing another material rebuilds the list: one key gives one slot in currentVars.
        Assert.Equal(1u, Module1.PointerCount(helper.currentVars));
    }

    private class TextureDialogs : TextureNameEditor
    {
        /// <summary>
        /// The subclass only exposes the protected InitializeDialog.
        /// </summary>
        public void Initialize(OpenFileDialog dialog) { this.InitializeDialog(dialog); }
    }

    private class ShaderDialogs : ShaderNameEditor
    {
        public void Initialize(OpenFileDialog dialog) { this.InitializeDialog(dialog); }
    }

    [Fact]
    public void ThePickersDialogsGetTheirTitlesFiltersAndFolders()
    {
        OpenFileDialog shaderDialog = new OpenFileDialog();
        new ShaderDialogs().Initialize(shaderDialog);
        Assert.Equal(("Open Shader", "Shader File (*.fx) |*.fx", ShaderNameEditor.InitialDirectory), (shaderDialog.Title, shaderDialog.Filter, shaderDialog.InitialDirectory));

        TextureDialogs editor = new TextureDialogs();
        OpenFileDialog textureDialog = new OpenFileDialog();
        editor.Initialize(textureDialog);
        Assert.Equal("Open Texture", textureDialog.Title);
        Assert.StartsWith("Image File (*.dds,*.tga,*.png", textureDialog.Filter);
        string folder = Path.GetTempPath();
        TextureNameEditor.RefreshDialogs(folder);
        // RefreshDialogs changes the folder of a dialog that was set up before the call.
        Assert.Equal(folder, textureDialog.InitialDirectory);
        editor.Dispose();
        // Disposing the editor takes its dialog out of the shared list, so later refreshes no
        // longer reach it.
        Assert.DoesNotContain(textureDialog, TextureNameEditor.dialogs.Cast<OpenFileDialog>());
    }
}
