/*
 * Runs the whole editor through Module1.Main on a folder of two material files. The checks run
 * from inside the window's own message loop: the button order and labels, the mark left after
 * clicks, and the grid's contents. A second test exercises ThumbNailButton's marking, clearing and
 * removal on bare containers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class EditorWindowTests
{
    [Fact]
    public void TheEditorStartsOnAFolderOfMaterials()
    {
        string folder = Path.Combine(Path.GetTempPath(), "editor materials " + Guid.NewGuid());
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, "a.mat"), "shader = Default.fx\n");
        // The expected grid values at the end require both pairs on this line to be read, and the
        // quotes around the value with a space to be dropped.
        File.WriteAllText(Path.Combine(folder, "b.mat"), "shader = Water.fx  diffuse = \"sea foam.png\"\n");
        int result = -1;
        string[] before = null, after = null;
        bool[] marked = null;
        Exception failure = null;
        // Main does not return until the form closes, so the checks cannot follow it. Instead they
        // run in an Idle handler, on this thread, once the loop has started.
        Thread thread = new Thread(() =>
        {
            EventHandler idle = null;
            idle = (sender, e) =>
            {
                // The handler removes itself first, so it runs only once. Otherwise every later
                // idle would look for the form again after it has closed.
                Application.Idle -= idle;
                StandaloneEditor.MainForm form = Application.OpenForms.OfType<StandaloneEditor.MainForm>().Single();
                try
                {
                    // The buttons are sorted by Top, not by collection order, because MainForm
                    // brings each new button to the front and the collection order does not match
                    // the screen order.
                    ThumbNailButton[] thumbnails = form.split.Panel1.Controls.OfType<ThumbNailButton>().OrderBy(b => b.Top).ToArray();
                    before = thumbnails.Select(b => b.Text).ToArray();
                    thumbnails[0].PerformClick();
                    // Each click clears every button to black before marking the clicked one
                    // yellow, so after clicking a then b only b is set: { false, true }.
                    thumbnails[1].PerformClick();
                    marked = thumbnails.Select(b => b.IsSet()).ToArray();
                    after = TypeDescriptor.GetProperties(form.grid.SelectedObject).Cast<PropertyDescriptor>()
                        .Select(p => p.Name + "=" + p.GetValue(form.grid.SelectedObject)).ToArray();
                }
                catch (Exception error)
                {
                    failure = error;
                }
                // The form is closed even when a check failed, so that Main returns and the thread
                // ends.
                form.Close();
            };
            Application.Idle += idle;
            result = Module1.Main(new[] { folder });
        });
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        // The 60-second limit turns a hung window into a failed test, not a blocked run.
        Assert.True(thread.Join(60000));
        Directory.Delete(folder, true);
        Assert.Null(failure);
        Assert.Equal(new[] { "a.mat", "b.mat" }, before);
        Assert.Equal(new[] { false, true }, marked);
        Assert.Equal(new[] { "shader=Water.fx", "diffuse=sea foam.png" }, after);
        Assert.Equal(0, result);
    }

    [Fact]
    public void ThumbnailsAreMarkedClearedAndRemoved()
    {
        ThumbNailButton button = new ThumbNailButton();
        button.ForeColor = Color.Yellow;
        Assert.True(button.IsSet());
        button.ClearToBlack();
        Assert.False(button.IsSet());
        Assert.Equal(Color.Black, button.ForeColor);

        SplitContainer split = new SplitContainer();
        split.Panel1.Controls.Add(button);
        button.RemoveFromForm(split.Panel1);
        Assert.Empty(split.Panel1.Controls);

        Form form = new Form();
        form.Controls.Add(button);
        button.formRef = form;
        button.Remove();
        Assert.Empty(form.Controls);
    }
}
