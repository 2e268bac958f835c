/*
 * Tests pin down how settings text is parsed and looked up. GetNextKey and GetNextValue share one
 * index that walks along a line, reading a key and then its value. LoadConfigFile reads a file
 * into a ConfigFile that TryGetConfigValue then searches, and a missing file leaves the config
 * empty.
 */
using System.IO;
using Xunit;
using static Native;

public unsafe class SettingsTests
{
    [Fact]
    public void KeysAndValuesComeOutOfALine()
    {
        // Spaces around '=' are allowed, a quoted value may contain a space, and the trailing bare
        // key has no value after it.
        sbyte* line = Text("diffuse=stone.png name = \"my stone\"  bump");
        sbyte* key = (sbyte*)New(64), value = (sbyte*)New(64);
        int* index = (int*)New(4);
        *index = 0;
        Assert.True(Module1.GetNextKey(line, index, key) && Module1.GetNextValue(line, index, value));
        Assert.Equal(("diffuse", "stone.png"), (new string(key), new string(value)));
        Assert.True(Module1.GetNextKey(line, index, key) && Module1.GetNextValue(line, index, value));
        Assert.Equal(("name", "my stone"), (new string(key), new string(value)));
        // After the two pairs only the bare "bump" is left, and GetNextKey reports false for it.
        Assert.False(Module1.GetNextKey(line, index, key));
        // A quote that never closes yields an empty value rather than a failure.
        sbyte* open = Text("diffuse = \"");
        *index = 0;
        Assert.True(Module1.GetNextKey(open, index, key) && Module1.GetNextValue(open, index, value));
        Assert.Equal("", new string(value));
    }

    [Fact]
    public void ASettingsFileIsReadAndLookedUp()
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, "Shader = \"Default.fx\"\ndiffuse = a.png  Bump = b.dds\n");
        ConfigFile* config = (ConfigFile*)New(96);
        Assert.True(Module1.LoadConfigFile(config, Text(path)));
        sbyte* value = (sbyte*)New(64);
        // Lookups ignore case: "SHADER" finds Shader, and "bump" finds Bump, the second pair on
        // line two.
        Assert.True(Module1.TryGetConfigValue(config, Text("SHADER"), value));
        Assert.Equal("Default.fx", new string(value));
        Assert.True(Module1.TryGetConfigValue(config, Text("bump"), value));
        Assert.Equal("b.dds", new string(value));
        Assert.False(Module1.TryGetConfigValue(config, Text("specular"), value));
        Assert.True(Module1.IsConfigFlagSet(config));
        Assert.Equal(path, Read(Module1.GetConfigEntries(config)));
        File.Delete(path);
    }

    [Fact]
    public void AFileThatDoesNotExistLeavesAnEmptyConfig()
    {
        ConfigFile* config = (ConfigFile*)New(96);
        Assert.False(Module1.LoadConfigFile(config, Text(Path.Combine(Path.GetTempPath(), "no such.mat"))));
        // The config is cast to a string list so that the count of its leading list can be read.
        Assert.Equal(0u, Module1.GetStringCount((std.ObjectRef*)config));
        Assert.False(Module1.IsConfigFlagSet(config));
        Assert.False(Module1.TryGetConfigValue(config, Text("shader"), (sbyte*)New(8)));
    }
}
