/*
 * Shows a 30-second countdown, then either exits the application or powers off the machine. A
 * one-second timer started in OnLoad increments elapsedSeconds and rewrites the label; at the
 * limit the form closes and the chosen action runs. Power-off first enables the shutdown privilege
 * on the process token and calls ExitWindowsEx, then falls back to running shutdown.exe if any
 * step reports failure. Cancel closes the dialog, and OnClosed stops the timer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public class TaskOperationForm : BaseForm
{
	/// <summary>
	/// Pack=1 layout of a one-entry token privileges record: the count, then the LUID as a 64-bit
	/// value, then its attributes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct TokenPrivileges
	{
		public int PrivilegeCount;

		public long Luid;

		public int Attributes;
	}

	private const int CountdownSeconds = 30;
	public const int SePrivilegeEnabled = 2;
	public const int TokenQuery = 8;
	public const int TokenAdjustPrivileges = 32;
	public const string ShutdownPrivilegeName = "SeShutdownPrivilege";
	public const int ExitForce = 4;
	public const int ExitPowerOff = 8;
	private IContainer components;
	protected PictureBox imgThumb;
	private TextLabel lblInfo;
	private Button btnCancel;
	private ShutdownAction action;
	private int elapsedSeconds;
	private string messageFormat;
	private Timer countdownTimer = new Timer();

	[DllImport("kernel32.dll", EntryPoint="GetCurrentProcess", ExactSpelling=true)]
	internal static extern IntPtr GetCurrentProcess();

	[DllImport("advapi32.dll", EntryPoint="OpenProcessToken", ExactSpelling=true, SetLastError=true)]
	internal static extern bool OpenProcessToken(IntPtr processHandle, int desiredAccess, ref IntPtr tokenHandle);

	[DllImport("advapi32.dll", EntryPoint="LookupPrivilegeValueA", SetLastError=true)]
	internal static extern bool LookupPrivilegeValueA(string systemName, string name, ref long luid);

	[DllImport("advapi32.dll", EntryPoint="AdjustTokenPrivileges", ExactSpelling=true, SetLastError=true)]
	internal static extern bool AdjustTokenPrivileges(IntPtr tokenHandle, bool disableAllPrivileges, ref TokenPrivileges newState, int bufferLength, IntPtr previousState, IntPtr returnLength);

	[DllImport("user32.dll", EntryPoint="ExitWindowsEx", ExactSpelling=true, SetLastError=true)]
	internal static extern bool ExitWindowsEx(int flags, int reason);

	[DllImport("PowrProf.dll", EntryPoint="SetSuspendState", ExactSpelling=true, CharSet=CharSet.Auto)]
	public static extern bool SetSuspendState(bool hibernate, bool forceCritical, bool disableWakeEvent);

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}

		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.imgThumb = new PictureBox();
		this.lblInfo = new TextLabel();
		this.btnCancel = new Button();
		((ISupportInitialize)this.imgThumb).BeginInit();
		base.SuspendLayout();
		this.imgThumb.BackColor = Color.Transparent;
		this.imgThumb.ErrorImage = null;
		this.imgThumb.Image = ImageResources.GetShutdownPc();
		this.imgThumb.ImageLocation = "";
		this.imgThumb.InitialImage = null;
		this.imgThumb.Location = new Point(12, 12);
		this.imgThumb.Name = "imgThumb";
		this.imgThumb.Size = new Size(106, 60);
		this.imgThumb.SizeMode = PictureBoxSizeMode.StretchImage;
		this.imgThumb.TabIndex = 3;
		this.imgThumb.TabStop = false;
		this.lblInfo.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
		this.lblInfo.BackColor = Color.Transparent;
		this.lblInfo.Location = new Point(125, 12);
		this.lblInfo.Name = "lblInfo";
		this.lblInfo.Size = new Size(262, 14);
		this.lblInfo.TabIndex = 5;
		this.lblInfo.Text = "您的计算机将在{0}秒后关闭";
		this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		this.btnCancel.BackColor = Color.Transparent;
		this.btnCancel.DialogResult = DialogResult.Cancel;
		this.btnCancel.Location = new Point(312, 49);
		this.btnCancel.Name = "btnCancel";
		this.btnCancel.Size = new Size(75, 23);
		this.btnCancel.TabIndex = 6;
		this.btnCancel.Text = "取消";
		this.btnCancel.UseVisualStyleBackColor = false;
		this.AutoScaleDimensions = new SizeF(96f, 96f);
		this.AutoScaleMode = AutoScaleMode.Dpi;
		base.ClientSize = new Size(399, 84);
		base.Controls.Add(this.btnCancel);
		base.Controls.Add(this.lblInfo);
		base.Controls.Add(this.imgThumb);
		base.Name = "TaskOperationForm";
		this.Text = "关闭计算机";
		((ISupportInitialize)this.imgThumb).EndInit();
		base.ResumeLayout(false);
	}

	public static void ShowShutdownDialog(IWin32Window owner, ShutdownAction action)
	{
		using (TaskOperationForm taskOperationForm = new TaskOperationForm())
		{
			// The action must be set before ShowDialog, since OnLoad reads it to pick the title
			// and message.
			taskOperationForm.action = action;
			taskOperationForm.ShowDialog(owner);
		}
	}

	public TaskOperationForm()
	{
		this.InitializeComponent();
		this.countdownTimer = new Timer();
		this.countdownTimer.Interval = 1000;
		this.countdownTimer.Tick += this.CountdownTimer_Tick;
	}

	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		
		this.Text = ((this.action == ShutdownAction.Exit) ? "退出程序" : "关闭计算机");
		this.messageFormat = ((this.action == ShutdownAction.Exit) ? (AppSettings.GetProductName() + "将在 {0} 秒后退出") : "您的计算机将在 {0} 秒后关闭");
		// Example: at load this shows 30 - 0 = 30, and after the 30th tick it shows 0.
		this.lblInfo.Text = string.Format(this.messageFormat, CountdownSeconds - this.elapsedSeconds);
		this.countdownTimer.Start();
	}

	protected override void OnClosed(EventArgs e)
	{
		base.OnClosed(e);
		this.countdownTimer.Stop();
	}

	private void CountdownTimer_Tick(object sender, EventArgs e)
	{
		this.elapsedSeconds++;
		this.lblInfo.Text = string.Format(this.messageFormat, CountdownSeconds - this.elapsedSeconds);

		// Because this is an equality test, the action fires once; any later tick gives 31 or more
		// and skips it.
		if (this.elapsedSeconds == CountdownSeconds)
		{
			this.Close();
			if (this.action == ShutdownAction.Exit)
			{
				Application.Exit();
				return;
			}

			// Any action other than Exit takes this power-off path.
			if (!this.ExitWindowsWithPrivilege())
			{
				var si = MediaFileHelper.CreateHiddenProcessInfo("shutdown.exe", "/s /t 0", true);
				System.Diagnostics.Process.Start(si);
			}
		}
	}

	private bool ExitWindowsWithPrivilege()
	{
		IntPtr handle = GetCurrentProcess();
		IntPtr zero = IntPtr.Zero;
		// 40 is TokenAdjustPrivileges (32) plus TokenQuery (8); Attributes 2 below is
		// SePrivilegeEnabled.
		bool result = OpenProcessToken(handle, 40, ref zero);

		TokenPrivileges newState;
		newState = default(TokenPrivileges);
		newState.PrivilegeCount = 1;
		newState.Luid = 0L;
		newState.Attributes = 2;

		// &= evaluates every call even after an earlier failure, so ExitWindowsEx is still
		// attempted; the result is true only when all four calls succeed.
		result &= LookupPrivilegeValueA(null, TaskOperationForm.ShutdownPrivilegeName, ref newState.Luid);
		result &= AdjustTokenPrivileges(zero, false, ref newState, 0, IntPtr.Zero, IntPtr.Zero);
		// 12 combines ExitForce (4) and ExitPowerOff (8).
		result &= ExitWindowsEx(12, 0);
		return result;
	}

	public static void SuspendSystem()
	{
		// Requests hibernation, with forceCritical set and wake events disabled; the return value
		// is ignored.
		SetSuspendState(true, true, true);
	}
}
