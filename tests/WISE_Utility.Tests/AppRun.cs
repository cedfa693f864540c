using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WISE_Utility;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the program as Program.Main starts it, on a UI thread of its own, in a fresh working
/// folder, and answers its dialogs as a user would.
/// </summary>
sealed class AppRun : IDisposable
{
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
    public readonly string Folder;
    public Form1 Form { get; private set; }
    Thread ui;

    public AppRun(string folder = null)
    {
        Folder = folder ?? Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "wise-" + Guid.NewGuid().ToString("N"))).FullName;
        Start();
    }

    public void Start()
    {
        Directory.SetCurrentDirectory(Folder);
        ui = new Thread(() => typeof(Form1).Assembly.EntryPoint.Invoke(null, null));
        ui.SetApartmentState(ApartmentState.STA);
        ui.Start();
        Form = Wait(() => Application.OpenForms.OfType<Form1>().FirstOrDefault(f => f.IsHandleCreated));
        WaitIdle();
    }

    /// <summary>Closes the window as a user would and waits for the program to end.</summary>
    public void Stop()
    {
        foreach (Form other in Application.OpenForms.Cast<Form>().Where(f => f != Form && f.Visible).ToArray())
            other.Invoke(new Action(() => other.DialogResult = DialogResult.Cancel));
        WaitIdle();
        Form.BeginInvoke(new Action(Form.Close));
        Ended();
    }

    public void Ended()
    {
        Assert.True(ui.Join(10000), "the program did not end");
    }

    public static T Wait<T>(Func<T> found, int seconds = 60) where T : class
    {
        var clock = Stopwatch.StartNew();
        for (T value; clock.Elapsed.TotalSeconds < seconds; Thread.Sleep(100))
        {
            if ((value = found()) != null)
                return value;
        }
        throw new TimeoutException("waited in vain");
    }

    /// <summary>Waits until no scan, worker or monitor thread of the form runs and the window
    /// is unlocked again. A thread clears its field before its last steps (the scan thread
    /// unlocks the window once more), so a thread seen once is waited for until it has ended.</summary>
    public void WaitIdle(int seconds = 120)
    {
        UI(() => { });
        var seen = new List<Thread>();
        Wait(() =>
        {
            Thread[] running = new[] { "scan_UdpDevice", "monitor_ACTION_thread", "monitor_set_thread" }.Select(Get<Thread>).Where(t => t != null).ToArray();
            seen.AddRange(running);
            return running.Length == 0 && seen.All(t => !t.IsAlive) && UI(() => Get<Button>("BtnScanDevice").Enabled) ? "" : null;
        }, seconds);
    }

    public T Get<T>(string field) { return (T)Form.GetType().GetField(field, Any).GetValue(Form); }
    public void Set(string field, object value) { Form.GetType().GetField(field, Any).SetValue(Form, value); }
    public T Control<T>(string field) where T : Control { return Get<T>(field); }

    public void UI(Action action) { Form.Invoke(action); }
    public T UI<T>(Func<T> func) { return (T)Form.Invoke(func); }

    /// <summary>Calls one of the form's methods on the UI thread and waits for it.</summary>
    public object Call(string method, params object[] args)
    {
        return UI(() => Form.GetType().GetMethod(method, Any).Invoke(Form, args));
    }

    /// <summary>Starts one of the form's handlers on the UI thread without waiting, for
    /// handlers that open a dialog.</summary>
    public void Click(string handler)
    {
        Form.BeginInvoke(new Action(() => Form.GetType().GetMethod(handler, Any).Invoke(Form, new object[] { null, EventArgs.Empty })));
    }

    public T Dialog<T>() where T : Form
    {
        return Wait(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible));
    }

    /// <summary>Waits for a message box, answers it and returns its text.</summary>
    public string Answer(DialogResult result = DialogResult.OK, int seconds = 120)
    {
        Form box = Wait(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible), seconds);
        string text = Convert.ToString(box.GetType().GetField("msgbox_text", Any).GetValue(box));
        box.Invoke(new Action(() => box.DialogResult = result));
        Wait(() => box.Visible ? null : "");
        return text;
    }

    /// <summary>Types a password into the password dialog and confirms it.</summary>
    public void EnterPassword(string password)
    {
        InputPasswordForm dialog = Dialog<InputPasswordForm>();
        dialog.BeginInvoke(new Action(() =>
        {
            dialog.Controls.OfType<TextBox>().Single().Text = password;
            typeof(InputPasswordForm).GetMethod("okButton_Click", Any).Invoke(dialog, new object[] { null, EventArgs.Empty });
        }));
        if (password != "")
            Wait(() => dialog.Visible ? null : "");
    }

    public int FoundRow(string ip)
    {
        return UI(() => Form.step1DataGridView.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["cl1_step1_ip"].Value == ip).Index);
    }

    /// <summary>Adds a found module to the targets with its Add button and the password
    /// dialog, and waits until its name and version are read.</summary>
    public void AddFound(string ip, string password)
    {
        int row = FoundRow(ip);
        Form.BeginInvoke(new Action(() => Call("step1DataGridView_CellContentClick", Form.step1DataGridView, new DataGridViewCellEventArgs(0, row))));
        EnterPassword(password);
        WaitIdle();
    }

    /// <summary>Waits for the finish message of an action on every target and for the
    /// window to unlock.</summary>
    public void Finish()
    {
        Assert.Equal("Done", Answer());
        WaitIdle();
    }

    public string Cell(int row, string column)
    {
        return UI(() => Convert.ToString(Form.step2DataGridView.Rows[row].Cells[column].Value));
    }

    /// <summary>Ends the program if the test has not; a program that does not end fails the
    /// test that started it, rather than leaving its forms to the next test.</summary>
    public void Dispose()
    {
        try
        {
            if (ui.IsAlive && Form.IsHandleCreated)
                Stop();
            else
                Ended();
        }
        finally
        {
            Directory.SetCurrentDirectory(Path.GetTempPath());
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
