/*
 * Exercises the registration, purchase, shutdown-countdown and download dialogs by showing them,
 * filling their private controls and calling their private handlers by reflection. Modal dialogs
 * and message boxes block the test thread. To get past that, WhileTicking runs a UI-thread timer
 * that closes message boxes and lets each test inspect or nudge the open dialog while the blocking
 * call waits. The constructor points the SYMEFEN_STUB_LOG environment variable at a log in the
 * temporary folder and Dispose clears it; the countdown test reads that log to see whether the
 * shutdown call was made.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// Registration, purchase, the task-complete countdown and the download dialog, through their own windows.
/// </summary>
public class HelpMenuTests : IDisposable
{
    private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
    private readonly TestMedia media = new TestMedia();
    private readonly string stubLog;

    public HelpMenuTests()
    {
        stubLog = Path.Combine(media.Folder, "stub.log");
        Environment.SetEnvironmentVariable("SYMEFEN_STUB_LOG", stubLog);
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("SYMEFEN_STUB_LOG", null);
        media.Dispose();
    }

    /// <summary>
    /// Runs the action while a timer calls onTick on the UI thread (modal dialogs and message boxes
    /// open inside the action), closing each message box that opens; returns how many were closed.
    /// </summary>
    private static int WhileTicking(Action action, Action onTick = null)
    {
        int closed = 0;
        // A Windows Forms timer ticks on the UI thread, and the modal loop of a dialog opened
        // inside the action keeps pumping its ticks, so the handler runs while the action is still
        // blocked.
        using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
        {
            timer.Tick += (sender, e) =>
            {
                // Message boxes are found by type name; the list is copied with ToArray because
                // closing a form changes Application.OpenForms.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                {
                    box.Close();
                    closed++;
                }
                onTick?.Invoke();
            };
            timer.Start();
            action();
        }
        return closed;
    }

    private static T OpenForm<T>() where T : Form
    {
        // Returns null when no form of that type is open, so tick handlers check before touching
        // it.
        return Application.OpenForms.OfType<T>().FirstOrDefault();
    }

    [Fact]
    public void TheLicenceServerRefusesAWellFormedCode()
    {
        RegisterForm form = new RegisterForm();
        form.Show();
        TestMedia.Field<TextBox>(form, "txtEmail").Text = "user@example.com";
        TestMedia.Field<TextBox>(form, "txtRegCode").Text = "0123456789abcdef";
        // A 16-character lowercase code leaves the button disabled; 32 uppercase hex characters
        // enable it.
        Assert.False(TestMedia.Field<Button>(form, "btnRegister").Enabled);

        TestMedia.Field<TextBox>(form, "txtRegCode").Text = "0123456789ABCDEF0123456789ABCDEF";
        Assert.True(TestMedia.Field<Button>(form, "btnRegister").Enabled);
        int messages = WhileTicking(() => form.GetType().GetMethod("btnRegister_Click", Private).Invoke(form, new object[] { null, EventArgs.Empty }));

        // LicenseServer.Register returns -1, so the click shows exactly one message box, the
        // dialog result is not OK and the copy stays unregistered.
        Assert.Equal(1, messages);
        Assert.Equal(-1, LicenseManager.GetUserInfo().GetRegisterResult());
        Assert.NotEqual(DialogResult.OK, form.DialogResult);
        Assert.False(LicenseManager.IsRegistered());
        // With the processed count at the video limit, an unregistered copy needs the trial
        // watermark.
        AppSettings.WriteValue("License", "Processed", LicenseManager.GetVideoLimit().ToString());
        Assert.True(LicenseManager.NeedsTrialWatermark());
        form.Close();
    }

    [Fact]
    public void PurchaseQueryCarriesThePeriodQuantityAndPrice()
    {
        PurchaseForm form = new PurchaseForm();
        form.Show();
        ComboBox period = TestMedia.Field<ComboBox>(form, "cbDateType");
        NumericUpDown number = TestMedia.Field<NumericUpDown>(form, "nudNumber");
        TestMedia.Field<TextBox>(form, "txtEmail").Text = "user@example.com";
        int[] prices = { 39, 79, 199, 399 };
        int[] codes = { 4, 6, 15, 0 };
        int[] limits = { 9, 9, 5, 2 };
        // Each pass resets to the first period and 9 before choosing the period, so the quantity
        // is seen being capped at 9, 9, 5 and 2; the amount is price times that, for example 199 ×
        // 5 = 995 and 399 × 2 = 798.
        for (int i = 0; i < 4; i++)
        {
            period.SelectedIndex = 0;
            number.Value = 9;
            period.SelectedIndex = i;
            Assert.Equal(limits[i], number.Value);
            Assert.Contains("￥" + prices[i] * limits[i], TestMedia.Field<Control>(form, "lblAmount").Text);
            // BuildOrderQuery is private and takes no arguments; the query must carry a 32-digit
            // uppercase hex code, the period code 4, 6, 15 or 0 and the capped quantity.
            string query = (string)form.GetType().GetMethod("BuildOrderQuery", Private).Invoke(form, null);
            Assert.Matches("^pid=[^&]+&mail=user@example.com&code=[0-9A-F]{32}&dt=" + codes[i] + "&num=" + limits[i] + "&payment=(alipay|wechat)$", query);
        }
        form.Close();
    }

    [Fact]
    public void CountdownReachesTheShutdownStandInOnlyWhenItRunsOut()
    {
        bool nudged = false;
        bool loggedBeforeTheEnd = true;
        WhileTicking(() => TaskOperationForm.ShowShutdownDialog(null, ShutdownAction.Shutdown), () =>
        {
            TaskOperationForm dialog = OpenForm<TaskOperationForm>();
            if (dialog != null && !nudged)
            {
                nudged = true;
                loggedBeforeTheEnd = File.Exists(stubLog);
                typeof(TaskOperationForm).GetField("elapsedSeconds", Private).SetValue(dialog, 28);
            }
        });
        Assert.False(loggedBeforeTheEnd);
        Assert.Contains("ExitWindowsEx", File.ReadAllText(stubLog));

        // The log is removed so the second run can show that cancelling writes nothing.
        File.Delete(stubLog);
        DateTime opened = DateTime.Now;
        WhileTicking(() => TaskOperationForm.ShowShutdownDialog(null, ShutdownAction.Shutdown), () =>
        {
            TaskOperationForm dialog = OpenForm<TaskOperationForm>();
            // After 1.5 seconds the elapsed time is moved forward and Cancel is clicked, so the
            // countdown is cancelled near its end.
            if (dialog != null && DateTime.Now > opened.AddSeconds(1.5))
            {
                typeof(TaskOperationForm).GetField("elapsedSeconds", Private).SetValue(dialog, 28);
                TestMedia.Field<Button>(dialog, "btnCancel").PerformClick();
            }
        });
        // A three-second pause gives a countdown that was not cancelled time to write to the log
        // before the check.
        TestMedia.WaitUntil(() => false, 3);
        Assert.False(File.Exists(stubLog));
    }

    [Fact]
    public void DownloadDialogFetchesAFileAndReportsAMissingOne()
    {
        // 100000 bytes counting up and wrapping at 256, compared whole after the download.
        byte[] content = Enumerable.Range(0, 100000).Select(i => (byte)i).ToArray();
        // A random port from 20000 to 59999 on the loopback address.
        int port = new Random().Next(20000, 60000);
        HttpListener server = new HttpListener();
        server.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
        server.Start();
        // The listener serves the content only for /tool.zip and answers 404 to every other path;
        // the HttpListenerException raised when Stop ends a waiting GetContext is swallowed, and
        // the background thread does not keep the process alive.
        new Thread(() =>
        {
            while (server.IsListening)
            {
                try
                {
                    HttpListenerContext request = server.GetContext();
                    if (request.Request.Url.AbsolutePath == "/tool.zip")
                    {
                        request.Response.OutputStream.Write(content, 0, content.Length);
                    }
                    else
                    {
                        request.Response.StatusCode = 404;
                    }
                    request.Response.Close();
                }
                catch (HttpListenerException)
                {
                }
            }
        }) { IsBackground = true }.Start();
        try
        {
            string saved = Path.Combine(media.Folder, "tool.zip");
            // A successful download returns without any message box, so no timer is needed.
            Assert.True(FileDownloadForm.ShowDownloadDialog(null, string.Format("http://127.0.0.1:{0}/tool.zip", port), saved));
            Assert.Equal(content, File.ReadAllBytes(saved));

            string state = null;
            bool fetched = true;
            WhileTicking(() => fetched = FileDownloadForm.ShowDownloadDialog(null, string.Format("http://127.0.0.1:{0}/missing.zip", port), Path.Combine(media.Folder, "missing.zip")), () =>
            {
                FileDownloadForm dialog = OpenForm<FileDownloadForm>();
                // The test waits for Cancel's Tag to equal the boxed integer 1 before reading the
                // state label, then closes the dialog so the blocked call returns false.
                if (dialog != null && TestMedia.Field<Button>(dialog, "btnCancel").Tag.Equals(1))
                {
                    state = TestMedia.Field<Control>(dialog, "lblState").Text;
                    dialog.Close();
                }
            });
            Assert.False(fetched);
            Assert.Equal("组件下载失败，请重试", state);
        }
        finally
        {
            // The listener is stopped even when an assertion fails, freeing the port and ending
            // the serving loop.
            server.Stop();
        }
    }
}
