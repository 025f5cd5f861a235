/*
 * Shows a modal settings dialog that copies every value from AppSettings into the controls on load
 * and writes them back only when OK is pressed. LoadSettings, SaveSettings and ResetDefaults each
 * cover the same settings in a matching order, so adding an option means touching all three. The
 * CheckedChanged handlers keep dependent controls enabled or disabled and confirm risky choices.
 * The isLoading flag is shared between OnLoad and those handlers so that restoring saved values
 * raises no prompt.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Media;
using System.Windows.Forms;
using SymeFen;



public class OptionForm : BaseForm
{
	/// <summary>
	/// True only while LoadSettings runs, so restoring a saved "delete original" choice does not
	/// ask the user to confirm it again.
	/// </summary>
	private bool isLoading;

	private IContainer components;

	private Button btnReset;

	private Button btnOk;

	private Button btnCancel;

	private TextLabel lblTaskFinished;

	private DpiRadioButton rbNone;

	private DpiRadioButton rbShutdown;

	private DpiRadioButton rbQuit;

	private DpiCheckBox cbOpenFolder;

	private DpiCheckBox cbCloseToTrayIcon;

	private PictureBox imgOptions;

	private DpiRadioButton rbRename;

	private DpiRadioButton rbOverwrite;

	private TextLabel lblFileExists;

	private Panel pnlFile;

	private DpiCheckBox cbAutoLoadSubtitle;

	private DpiCheckBox cbIgnoreDealed;

	private DpiCheckBox cbAutoUpdate;

	private OperateTabControl tcOptions;

	private System.Windows.Forms.TabPage convertPage;

	private System.Windows.Forms.TabPage optionPage;

	private Panel pnlFormat;

	private DpiRadioButton rbKeep;

	private DpiRadioButton rbMp4;

	private TextLabel lblOutputFormat;

	private PictureBox imgConvert;

	private System.Windows.Forms.ImageList imageList;

	private DpiCheckBox cbShowRemoveTip;

	private DpiCheckBox cbBokehCut;

	private DpiCheckBox cbDeleteOriginalMedia;

	private DpiCheckBox cbUseGPUAccel;

	private DpiCheckBox cbAutoLoadCover;

	private DpiRadioButton rbSleep;

	private DpiCheckBox cbEmbedCover;

	private TextLabel lblMaxTaskCount;

	private WheelNumericUpDown nudMaxTasks;

	private WheelNumericUpDown nudCoverFrames;

	private DpiCheckBox cbH265Encode;

	private DpiCheckBox cbICardFirst;

	private PictureBox imgRemoveFrame;

	private ToolTip toolTip;

	private DpiCheckBox cbSoundTip;

	private DpiCheckBox cbFissionFolder;

	private PictureBox imgCover;

	private PictureBox imgSubtitle;

	private DpiCheckBox cbAddNumberIndex;

	private PictureBox imgFissionFolder;

	private DpiCheckBox cbCloseNCardHint;

	private DpiCheckBox cbLoadSubFolder;

	private PictureBox imgSeparateFolder;

	private DpiCheckBox cbSeparateFolder;

	/// <summary>
	/// Returns true only when btnOk_Click has saved the settings and set OK; Cancel or Esc returns
	/// Cancel and leaves AppSettings untouched. The using block disposes the form after the modal
	/// call returns.
	/// </summary>
	public static bool ConfirmOptions(IWin32Window owner)
	{
		using (OptionForm optionForm = new OptionForm())
		{
			return optionForm.ShowDialog(owner) == DialogResult.OK;
		}
	}

	public OptionForm()
	{
		InitializeComponent();
		tcOptions.SelectedIndex = 0;
	}

	protected override void OnPrepareLayout()
	{
		base.OnPrepareLayout();
		// Lines the spinner up with its label during the base form's layout preparation step.
		DpiHelper.AlignToLabel(nudMaxTasks, lblMaxTaskCount, 0);
	}

	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		// The flag must wrap LoadSettings exactly, because checked assignments inside it fire the
		// handlers synchronously.
		isLoading = true;
		LoadSettings();
		isLoading = false;
	}

	private void LoadSettings()
	{
		rbMp4.Checked = AppSettings.GetOutputFormat() == OutputFormat.Mp4;
		rbKeep.Checked = AppSettings.GetOutputFormat() == OutputFormat.Keep;
		rbOverwrite.Checked = AppSettings.GetOverwriteExisting();
		rbRename.Checked = !AppSettings.GetOverwriteExisting();
		cbAutoLoadSubtitle.Checked = AppSettings.GetAutoLoadSubtitle();
		cbAutoLoadCover.Checked = AppSettings.GetAutoLoadCover();
		cbEmbedCover.Checked = AppSettings.GetEmbedCover();
		// Assigning Checked raises CheckedChanged only when the value changes, so a stored false
		// that equals the designer default would leave nudCoverFrames enabled; calling the handler
		// directly forces the sync.
		cbEmbedCover_CheckedChanged(cbEmbedCover, EventArgs.Empty);
		nudCoverFrames.WriteValue(AppSettings.GetCoverFrames());
		cbH265Encode.Checked = AppSettings.GetH265Encode();
		cbBokehCut.Checked = AppSettings.GetBokehCut();
		cbIgnoreDealed.Checked = AppSettings.GetIgnoreDealed();
		rbNone.Checked = AppSettings.GetTaskCompleteOperation() == TaskCompleteOperation.Nothing;
		rbShutdown.Checked = AppSettings.GetTaskCompleteOperation() == TaskCompleteOperation.Shutdown;
		rbSleep.Checked = AppSettings.GetTaskCompleteOperation() == TaskCompleteOperation.Sleep;
		rbQuit.Checked = AppSettings.GetTaskCompleteOperation() == TaskCompleteOperation.QuitApp;
		cbOpenFolder.Checked = AppSettings.GetOpenFolder();
		cbSoundTip.Checked = AppSettings.GetSoundTip();
		// The cap is set before the stored count is written, so the range reflects this machine:
		// on a 4-core CPU the spinner allows 1–4 instead of the designer's 1–9.
		nudMaxTasks.Maximum = Environment.ProcessorCount;
		nudMaxTasks.WriteValue(AppSettings.GetMaxTasks());
		cbUseGPUAccel.Checked = AppSettings.GetUseGpuAccel();
		// Same forced sync as the cover spinner, here for the two GPU-dependent check boxes.
		cbUseGPUAccel_CheckedChanged(cbUseGPUAccel, EventArgs.Empty);
		cbICardFirst.Checked = AppSettings.GetICardFirst();
		cbCloseNCardHint.Checked = AppSettings.GetCloseNCardHint();
		cbAddNumberIndex.Checked = AppSettings.GetAddNumberIndex();
		cbLoadSubFolder.Checked = AppSettings.GetLoadSubFolder();
		cbSeparateFolder.Checked = AppSettings.GetSeparateFolder();
		cbFissionFolder.Checked = AppSettings.GetFissionFolder();
		cbDeleteOriginalMedia.Checked = AppSettings.GetDeleteOriginalMedia();
		cbShowRemoveTip.Checked = AppSettings.GetShowRemoveTip();
		cbAutoUpdate.Checked = AppSettings.GetAutoUpdate();
		cbCloseToTrayIcon.Checked = AppSettings.GetCloseToTrayIcon();
	}

	private void SaveSettings()
	{
		// Any state other than Mp4 checked is saved as Keep.
		AppSettings.SetOutputFormat((!rbMp4.Checked) ? OutputFormat.Keep : OutputFormat.Mp4);
		AppSettings.SetOverwriteExisting(rbOverwrite.Checked);
		AppSettings.SetAutoLoadSubtitle(cbAutoLoadSubtitle.Checked);
		AppSettings.SetAutoLoadCover(cbAutoLoadCover.Checked);
		AppSettings.SetEmbedCover(cbEmbedCover.Checked);
		// The spinner holds a decimal between 1 and 999, so the cast to int loses nothing.
		AppSettings.SetCoverFrames((int)nudCoverFrames.ReadValue());
		AppSettings.SetH265Encode(cbH265Encode.Checked);
		AppSettings.SetBokehCut(cbBokehCut.Checked);
		AppSettings.SetIgnoreDealed(cbIgnoreDealed.Checked);
		// The first checked button wins; if none of the first three is checked, QuitApp is stored.
		if (rbNone.Checked)
		{
			AppSettings.SetTaskCompleteOperation(TaskCompleteOperation.Nothing);
		}
		else if (rbShutdown.Checked)
		{
			AppSettings.SetTaskCompleteOperation(TaskCompleteOperation.Shutdown);
		}
		else if (rbSleep.Checked)
		{
			AppSettings.SetTaskCompleteOperation(TaskCompleteOperation.Sleep);
		}
		else
		{
			AppSettings.SetTaskCompleteOperation(TaskCompleteOperation.QuitApp);
		}
		AppSettings.SetOpenFolder(cbOpenFolder.Checked);
		AppSettings.SetSoundTip(cbSoundTip.Checked);
		AppSettings.SetMaxTasks((int)nudMaxTasks.ReadValue());
		AppSettings.SetUseGpuAccel(cbUseGPUAccel.Checked);
		AppSettings.SetICardFirst(cbICardFirst.Checked);
		AppSettings.SetCloseNCardHint(cbCloseNCardHint.Checked);
		AppSettings.SetAddNumberIndex(cbAddNumberIndex.Checked);
		AppSettings.SetLoadSubFolder(cbLoadSubFolder.Checked);
		AppSettings.SetSeparateFolder(cbSeparateFolder.Checked);
		AppSettings.SetFissionFolder(cbFissionFolder.Checked);
		AppSettings.SetDeleteOriginalMedia(cbDeleteOriginalMedia.Checked);
		AppSettings.SetShowRemoveTip(cbShowRemoveTip.Checked);
		AppSettings.SetAutoUpdate(cbAutoUpdate.Checked);
		AppSettings.SetCloseToTrayIcon(cbCloseToTrayIcon.Checked);
	}

	private void ResetDefaults()
	{
		// Only the controls change here, and nothing is persisted until OK. Each assignment still
		// fires its handler: unchecking cbEmbedCover disables the frame spinner, and checking
		// cbSoundTip from an unchecked state plays the sound.
		rbMp4.Checked = true;
		rbKeep.Checked = false;
		rbOverwrite.Checked = false;
		rbRename.Checked = true;
		cbAutoLoadSubtitle.Checked = true;
		cbAutoLoadCover.Checked = false;
		cbEmbedCover.Checked = false;
		nudCoverFrames.WriteValue(1m);
		cbH265Encode.Checked = false;
		cbBokehCut.Checked = true;
		cbIgnoreDealed.Checked = true;
		rbNone.Checked = true;
		rbShutdown.Checked = false;
		rbQuit.Checked = false;
		cbOpenFolder.Checked = true;
		cbSoundTip.Checked = true;
		nudMaxTasks.WriteValue(3m);
		cbUseGPUAccel.Checked = true;
		cbICardFirst.Checked = false;
		cbCloseNCardHint.Checked = false;
		cbAddNumberIndex.Checked = false;
		cbLoadSubFolder.Checked = false;
		cbSeparateFolder.Checked = true;
		cbFissionFolder.Checked = false;
		cbDeleteOriginalMedia.Checked = false;
		cbShowRemoveTip.Checked = true;
		cbAutoUpdate.Checked = true;
		cbCloseToTrayIcon.Checked = false;
	}

	private void cbSoundTip_CheckedChanged(object sender, EventArgs e)
	{
		if (cbSoundTip.Checked)
		{
			// The sound plays only on a change to checked. During LoadSettings it never plays,
			// because the designer default is already checked and a stored true causes no change.
			SoundPlayer soundPlayer = new SoundPlayer((Stream)ImageResources.GetTaskCompleteSound());
			soundPlayer.Play();
		}
	}

	private void cbEmbedCover_CheckedChanged(object sender, EventArgs e)
	{
		nudCoverFrames.Enabled = cbEmbedCover.Checked;
	}

	private void cbUseGPUAccel_CheckedChanged(object sender, EventArgs e)
	{
		// Both dependents are disabled when GPU acceleration is off, but their checked values are
		// kept and still saved.
		cbICardFirst.Enabled = (cbCloseNCardHint.Enabled = cbUseGPUAccel.Checked);
	}

	private void cbDeleteOriginalMedia_CheckedChanged(object sender, EventArgs e)
	{
		// Short-circuit order matters: the prompt appears only when the box is being checked by
		// the user. The default button is Cancel, and any answer other than OK reverts the box;
		// the resulting event has Checked false, so it does not prompt again.
		if (cbDeleteOriginalMedia.Checked && !isLoading && MessageHelper.ShowMessage(this, "源视频删除后不可恢复，确认勾选此项么？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.OK)
		{
			cbDeleteOriginalMedia.Checked = false;
		}
	}

	private void btnReset_Click(object sender, EventArgs e)
	{
		ResetDefaults();
	}

	private void btnOk_Click(object sender, EventArgs e)
	{
		SaveSettings();
		// Setting DialogResult closes the modal dialog, so the save must come first.
		base.DialogResult = DialogResult.OK;
	}

	protected override void Dispose(bool disposing)
	{
		// components owns imageList and toolTip.
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds both tab pages and registers four CheckedChanged handlers and two Click handlers. The
	/// checked states and spinner values set here are placeholders that LoadSettings overwrites.
	/// cbSoundTip is checked before its handler is attached, so no sound plays during construction.
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(OptionForm));
		imageList = new System.Windows.Forms.ImageList(components);
		toolTip = new System.Windows.Forms.ToolTip(components);
		imgRemoveFrame = new System.Windows.Forms.PictureBox();
		imgSubtitle = new System.Windows.Forms.PictureBox();
		imgCover = new System.Windows.Forms.PictureBox();
		imgFissionFolder = new System.Windows.Forms.PictureBox();
		imgSeparateFolder = new System.Windows.Forms.PictureBox();
		btnOk = new System.Windows.Forms.Button();
		btnCancel = new System.Windows.Forms.Button();
		tcOptions = new OperateTabControl();
		convertPage = new System.Windows.Forms.TabPage();
		cbH265Encode = new DpiCheckBox();
		nudCoverFrames = new WheelNumericUpDown();
		cbEmbedCover = new DpiCheckBox();
		cbAutoLoadCover = new DpiCheckBox();
		cbBokehCut = new DpiCheckBox();
		imgConvert = new System.Windows.Forms.PictureBox();
		pnlFormat = new System.Windows.Forms.Panel();
		rbKeep = new DpiRadioButton();
		rbMp4 = new DpiRadioButton();
		lblOutputFormat = new TextLabel();
		cbAutoLoadSubtitle = new DpiCheckBox();
		cbIgnoreDealed = new DpiCheckBox();
		pnlFile = new System.Windows.Forms.Panel();
		rbOverwrite = new DpiRadioButton();
		rbRename = new DpiRadioButton();
		lblFileExists = new TextLabel();
		optionPage = new System.Windows.Forms.TabPage();
		cbSeparateFolder = new DpiCheckBox();
		cbCloseNCardHint = new DpiCheckBox();
		cbLoadSubFolder = new DpiCheckBox();
		cbAddNumberIndex = new DpiCheckBox();
		cbFissionFolder = new DpiCheckBox();
		cbSoundTip = new DpiCheckBox();
		cbICardFirst = new DpiCheckBox();
		lblMaxTaskCount = new TextLabel();
		nudMaxTasks = new WheelNumericUpDown();
		rbSleep = new DpiRadioButton();
		cbUseGPUAccel = new DpiCheckBox();
		cbDeleteOriginalMedia = new DpiCheckBox();
		cbShowRemoveTip = new DpiCheckBox();
		lblTaskFinished = new TextLabel();
		cbAutoUpdate = new DpiCheckBox();
		rbNone = new DpiRadioButton();
		rbShutdown = new DpiRadioButton();
		rbQuit = new DpiRadioButton();
		cbOpenFolder = new DpiCheckBox();
		cbCloseToTrayIcon = new DpiCheckBox();
		imgOptions = new System.Windows.Forms.PictureBox();
		btnReset = new System.Windows.Forms.Button();
		((System.ComponentModel.ISupportInitialize)imgRemoveFrame).BeginInit();
		((System.ComponentModel.ISupportInitialize)imgSubtitle).BeginInit();
		((System.ComponentModel.ISupportInitialize)imgCover).BeginInit();
		((System.ComponentModel.ISupportInitialize)imgFissionFolder).BeginInit();
		((System.ComponentModel.ISupportInitialize)imgSeparateFolder).BeginInit();
		tcOptions.SuspendLayout();
		convertPage.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)nudCoverFrames).BeginInit();
		((System.ComponentModel.ISupportInitialize)imgConvert).BeginInit();
		pnlFormat.SuspendLayout();
		pnlFile.SuspendLayout();
		optionPage.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)nudMaxTasks).BeginInit();
		((System.ComponentModel.ISupportInitialize)imgOptions).BeginInit();
		SuspendLayout();
		imageList.ImageStream = (System.Windows.Forms.ImageListStreamer)componentResourceManager.GetObject("imageList.ImageStream");
		imageList.TransparentColor = System.Drawing.Color.Transparent;
		imageList.Images.SetKeyName(0, "convert.png");
		imageList.Images.SetKeyName(1, "options.png");
		imgRemoveFrame.Image = ImageResources.GetHelp();
		imgRemoveFrame.Location = new System.Drawing.Point(199, 93);
		imgRemoveFrame.Name = "imgRemoveFrame";
		imgRemoveFrame.Size = new System.Drawing.Size(16, 16);
		imgRemoveFrame.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		imgRemoveFrame.TabIndex = 124;
		imgRemoveFrame.TabStop = false;
		toolTip.SetToolTip(imgRemoveFrame, "若电脑里有多张显卡，比如集成显卡与独立显卡，\r\n优先使用I卡(Intel集成显卡)加速，反之N卡优先。\r\n若生成过程中弹出[ffmpeg.exe 已停止工作]，请取消硬件加速再试");
		imgSubtitle.Image = ImageResources.GetHelp();
		imgSubtitle.Location = new System.Drawing.Point(164, 93);
		imgSubtitle.Name = "imgSubtitle";
		imgSubtitle.Size = new System.Drawing.Size(16, 16);
		imgSubtitle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		imgSubtitle.TabIndex = 125;
		imgSubtitle.TabStop = false;
		toolTip.SetToolTip(imgSubtitle, "与视频文件名字相同且在同一文件夹下的字幕文件");
		imgCover.Image = ImageResources.GetHelp();
		imgCover.Location = new System.Drawing.Point(340, 115);
		imgCover.Name = "imgCover";
		imgCover.Size = new System.Drawing.Size(16, 16);
		imgCover.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		imgCover.TabIndex = 126;
		imgCover.TabStop = false;
		toolTip.SetToolTip(imgCover, "与视频文件名字相同且在同一文件夹下的图片文件，\r\n嵌入视频帧数，即视频开头之设置数量帧数显示封面图");
		imgFissionFolder.Image = ImageResources.GetHelp();
		imgFissionFolder.Location = new System.Drawing.Point(267, 137);
		imgFissionFolder.Name = "imgFissionFolder";
		imgFissionFolder.Size = new System.Drawing.Size(16, 16);
		imgFissionFolder.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		imgFissionFolder.TabIndex = 125;
		imgFissionFolder.TabStop = false;
		toolTip.SetToolTip(imgFissionFolder, "处理后的视频，生成到设定的输出目录下，以它名字命名的独立文件夹中。\r\n若裂变数量若大于1，则同个视频所裂变后的视频，即在其独立的文件夹中");
		imgSeparateFolder.Image = ImageResources.GetHelp();
		imgSeparateFolder.Location = new System.Drawing.Point(267, 115);
		imgSeparateFolder.Name = "imgSeparateFolder";
		imgSeparateFolder.Size = new System.Drawing.Size(16, 16);
		imgSeparateFolder.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		imgSeparateFolder.TabIndex = 126;
		imgSeparateFolder.TabStop = false;
		toolTip.SetToolTip(imgSeparateFolder, "若视频由文件夹导入，则处理后的视频，生成到设定的输出目录下，导入它的同名文件夹中");
		btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		btnOk.Location = new System.Drawing.Point(296, 249);
		btnOk.Name = "btnOk";
		btnOk.Size = new System.Drawing.Size(75, 23);
		btnOk.TabIndex = 2;
		btnOk.Text = "确定";
		btnOk.UseVisualStyleBackColor = true;
		btnOk.Click += new System.EventHandler(btnOk_Click);
		btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		btnCancel.Location = new System.Drawing.Point(377, 249);
		btnCancel.Name = "btnCancel";
		btnCancel.Size = new System.Drawing.Size(75, 23);
		btnCancel.TabIndex = 3;
		btnCancel.Text = "取消";
		btnCancel.UseVisualStyleBackColor = true;
		tcOptions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		tcOptions.Controls.Add(convertPage);
		tcOptions.Controls.Add(optionPage);
		tcOptions.ImageList = imageList;
		tcOptions.Location = new System.Drawing.Point(12, 12);
		tcOptions.Name = "tcOptions";
		tcOptions.SelectedIndex = 0;
		tcOptions.Size = new System.Drawing.Size(440, 227);
		tcOptions.TabIndex = 0;
		convertPage.Controls.Add(imgCover);
		convertPage.Controls.Add(imgSubtitle);
		convertPage.Controls.Add(cbH265Encode);
		convertPage.Controls.Add(nudCoverFrames);
		convertPage.Controls.Add(cbEmbedCover);
		convertPage.Controls.Add(cbAutoLoadCover);
		convertPage.Controls.Add(cbBokehCut);
		convertPage.Controls.Add(imgConvert);
		convertPage.Controls.Add(pnlFormat);
		convertPage.Controls.Add(lblOutputFormat);
		convertPage.Controls.Add(cbAutoLoadSubtitle);
		convertPage.Controls.Add(cbIgnoreDealed);
		convertPage.Controls.Add(pnlFile);
		convertPage.Controls.Add(lblFileExists);
		convertPage.ImageIndex = 0;
		convertPage.Location = new System.Drawing.Point(2, 22);
		convertPage.Name = "convertPage";
		convertPage.Padding = new System.Windows.Forms.Padding(3);
		convertPage.Size = new System.Drawing.Size(435, 203);
		convertPage.TabIndex = 0;
		convertPage.Text = "转换";
		convertPage.UseVisualStyleBackColor = true;
		cbH265Encode.AutoSize = true;
		cbH265Encode.Location = new System.Drawing.Point(6, 136);
		cbH265Encode.Name = "cbH265Encode";
		cbH265Encode.Size = new System.Drawing.Size(102, 18);
		cbH265Encode.TabIndex = 6;
		cbH265Encode.Text = "使用h265编码";
		cbH265Encode.UseVisualStyleBackColor = true;
		nudCoverFrames.BackColor = System.Drawing.SystemColors.Window;
		nudCoverFrames.Location = new System.Drawing.Point(266, 112);
		nudCoverFrames.Maximum = new decimal(new int[4] { 999, 0, 0, 0 });
		nudCoverFrames.Minimum = new decimal(new int[4] { 1, 0, 0, 0 });
		nudCoverFrames.Name = "nudCoverFrames";
		nudCoverFrames.Size = new System.Drawing.Size(49, 22);
		nudCoverFrames.TabIndex = 5;
		nudCoverFrames.WriteValue(new decimal(new int[4] { 1, 0, 0, 0 }));
		cbEmbedCover.AutoSize = true;
		cbEmbedCover.Location = new System.Drawing.Point(170, 114);
		cbEmbedCover.Name = "cbEmbedCover";
		cbEmbedCover.Size = new System.Drawing.Size(170, 18);
		cbEmbedCover.TabIndex = 4;
		cbEmbedCover.Text = "封面嵌入视频               帧";
		cbEmbedCover.UseVisualStyleBackColor = true;
		cbEmbedCover.CheckedChanged += new System.EventHandler(cbEmbedCover_CheckedChanged);
		cbAutoLoadCover.AutoSize = true;
		cbAutoLoadCover.Location = new System.Drawing.Point(6, 114);
		cbAutoLoadCover.Name = "cbAutoLoadCover";
		cbAutoLoadCover.Size = new System.Drawing.Size(158, 18);
		cbAutoLoadCover.TabIndex = 3;
		cbAutoLoadCover.Text = "若有封面图片则自动加载";
		cbAutoLoadCover.UseVisualStyleBackColor = true;
		cbBokehCut.AutoSize = true;
		cbBokehCut.Checked = true;
		cbBokehCut.CheckState = System.Windows.Forms.CheckState.Checked;
		cbBokehCut.Location = new System.Drawing.Point(6, 158);
		cbBokehCut.Name = "cbBokehCut";
		cbBokehCut.Size = new System.Drawing.Size(158, 18);
		cbBokehCut.TabIndex = 7;
		cbBokehCut.Text = "背景虚化截取画面中间段";
		cbBokehCut.UseVisualStyleBackColor = true;
		imgConvert.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		imgConvert.Image = ImageResources.GetConvertBg();
		imgConvert.Location = new System.Drawing.Point(365, 100);
		imgConvert.Name = "imgConvert";
		imgConvert.Size = new System.Drawing.Size(64, 97);
		imgConvert.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		imgConvert.TabIndex = 72;
		imgConvert.TabStop = false;
		pnlFormat.Controls.Add(rbKeep);
		pnlFormat.Controls.Add(rbMp4);
		pnlFormat.Location = new System.Drawing.Point(15, 22);
		pnlFormat.Name = "pnlFormat";
		pnlFormat.Size = new System.Drawing.Size(200, 24);
		pnlFormat.TabIndex = 0;
		rbKeep.AutoSize = true;
		rbKeep.Location = new System.Drawing.Point(79, 3);
		rbKeep.Name = "rbKeep";
		rbKeep.Size = new System.Drawing.Size(61, 18);
		rbKeep.TabIndex = 1;
		rbKeep.Text = "源格式";
		rbKeep.UseVisualStyleBackColor = true;
		rbMp4.AutoSize = true;
		rbMp4.Checked = true;
		rbMp4.Location = new System.Drawing.Point(3, 3);
		rbMp4.Name = "rbMp4";
		rbMp4.Size = new System.Drawing.Size(48, 18);
		rbMp4.TabIndex = 0;
		rbMp4.TabStop = true;
		rbMp4.Text = "Mp4";
		rbMp4.UseVisualStyleBackColor = true;
		lblOutputFormat.AutoSize = true;
		lblOutputFormat.Location = new System.Drawing.Point(3, 6);
		lblOutputFormat.Name = "lblOutputFormat";
		lblOutputFormat.Size = new System.Drawing.Size(91, 14);
		lblOutputFormat.TabIndex = 15;
		lblOutputFormat.Text = "目标文件格式：";
		cbAutoLoadSubtitle.AutoSize = true;
		cbAutoLoadSubtitle.Checked = true;
		cbAutoLoadSubtitle.CheckState = System.Windows.Forms.CheckState.Checked;
		cbAutoLoadSubtitle.Location = new System.Drawing.Point(6, 92);
		cbAutoLoadSubtitle.Name = "cbAutoLoadSubtitle";
		cbAutoLoadSubtitle.Size = new System.Drawing.Size(158, 18);
		cbAutoLoadSubtitle.TabIndex = 2;
		cbAutoLoadSubtitle.Text = "若有独立字幕则自动加载";
		cbAutoLoadSubtitle.UseVisualStyleBackColor = true;
		cbIgnoreDealed.AutoSize = true;
		cbIgnoreDealed.Checked = true;
		cbIgnoreDealed.CheckState = System.Windows.Forms.CheckState.Checked;
		cbIgnoreDealed.Location = new System.Drawing.Point(6, 180);
		cbIgnoreDealed.Name = "cbIgnoreDealed";
		cbIgnoreDealed.Size = new System.Drawing.Size(170, 18);
		cbIgnoreDealed.TabIndex = 8;
		cbIgnoreDealed.Text = "重新处理忽略已完成的任务";
		cbIgnoreDealed.UseVisualStyleBackColor = true;
		pnlFile.Controls.Add(rbOverwrite);
		pnlFile.Controls.Add(rbRename);
		pnlFile.Location = new System.Drawing.Point(15, 65);
		pnlFile.Name = "pnlFile";
		pnlFile.Size = new System.Drawing.Size(200, 24);
		pnlFile.TabIndex = 1;
		rbOverwrite.AutoSize = true;
		rbOverwrite.Location = new System.Drawing.Point(79, 3);
		rbOverwrite.Name = "rbOverwrite";
		rbOverwrite.Size = new System.Drawing.Size(49, 18);
		rbOverwrite.TabIndex = 1;
		rbOverwrite.Text = "覆盖";
		rbOverwrite.UseVisualStyleBackColor = true;
		rbRename.AutoSize = true;
		rbRename.Checked = true;
		rbRename.Location = new System.Drawing.Point(3, 3);
		rbRename.Name = "rbRename";
		rbRename.Size = new System.Drawing.Size(61, 18);
		rbRename.TabIndex = 0;
		rbRename.TabStop = true;
		rbRename.Text = "重命名";
		rbRename.UseVisualStyleBackColor = true;
		lblFileExists.AutoSize = true;
		lblFileExists.Location = new System.Drawing.Point(3, 49);
		lblFileExists.Name = "lblFileExists";
		lblFileExists.Size = new System.Drawing.Size(139, 14);
		lblFileExists.TabIndex = 13;
		lblFileExists.Text = "若目标文件已存在，则：";
		optionPage.Controls.Add(imgSeparateFolder);
		optionPage.Controls.Add(cbSeparateFolder);
		optionPage.Controls.Add(cbCloseNCardHint);
		optionPage.Controls.Add(imgFissionFolder);
		optionPage.Controls.Add(cbLoadSubFolder);
		optionPage.Controls.Add(cbAddNumberIndex);
		optionPage.Controls.Add(cbFissionFolder);
		optionPage.Controls.Add(cbSoundTip);
		optionPage.Controls.Add(imgRemoveFrame);
		optionPage.Controls.Add(cbICardFirst);
		optionPage.Controls.Add(lblMaxTaskCount);
		optionPage.Controls.Add(nudMaxTasks);
		optionPage.Controls.Add(rbSleep);
		optionPage.Controls.Add(cbUseGPUAccel);
		optionPage.Controls.Add(cbDeleteOriginalMedia);
		optionPage.Controls.Add(cbShowRemoveTip);
		optionPage.Controls.Add(lblTaskFinished);
		optionPage.Controls.Add(cbAutoUpdate);
		optionPage.Controls.Add(rbNone);
		optionPage.Controls.Add(rbShutdown);
		optionPage.Controls.Add(rbQuit);
		optionPage.Controls.Add(cbOpenFolder);
		optionPage.Controls.Add(cbCloseToTrayIcon);
		optionPage.Controls.Add(imgOptions);
		optionPage.ImageIndex = 1;
		optionPage.Location = new System.Drawing.Point(2, 22);
		optionPage.Name = "optionPage";
		optionPage.Padding = new System.Windows.Forms.Padding(3);
		optionPage.Size = new System.Drawing.Size(435, 203);
		optionPage.TabIndex = 1;
		optionPage.Text = "设置";
		optionPage.UseVisualStyleBackColor = true;
		cbSeparateFolder.AutoSize = true;
		cbSeparateFolder.Checked = true;
		cbSeparateFolder.CheckState = System.Windows.Forms.CheckState.Checked;
		cbSeparateFolder.Location = new System.Drawing.Point(133, 114);
		cbSeparateFolder.Name = "cbSeparateFolder";
		cbSeparateFolder.Size = new System.Drawing.Size(134, 18);
		cbSeparateFolder.TabIndex = 11;
		cbSeparateFolder.Text = "输出至独立文件夹中";
		cbSeparateFolder.UseVisualStyleBackColor = true;
		cbCloseNCardHint.AutoSize = true;
		cbCloseNCardHint.Location = new System.Drawing.Point(227, 93);
		cbCloseNCardHint.Name = "cbCloseNCardHint";
		cbCloseNCardHint.Size = new System.Drawing.Size(142, 18);
		cbCloseNCardHint.TabIndex = 9;
		cbCloseNCardHint.Text = "关闭N卡驱动升级提示";
		cbCloseNCardHint.UseVisualStyleBackColor = true;
		cbLoadSubFolder.AutoSize = true;
		cbLoadSubFolder.Location = new System.Drawing.Point(6, 136);
		cbLoadSubFolder.Name = "cbLoadSubFolder";
		cbLoadSubFolder.Size = new System.Drawing.Size(122, 18);
		cbLoadSubFolder.TabIndex = 12;
		cbLoadSubFolder.Text = "目录模式支持子级";
		cbLoadSubFolder.UseVisualStyleBackColor = true;
		cbAddNumberIndex.AutoSize = true;
		cbAddNumberIndex.Location = new System.Drawing.Point(6, 114);
		cbAddNumberIndex.Name = "cbAddNumberIndex";
		cbAddNumberIndex.Size = new System.Drawing.Size(122, 18);
		cbAddNumberIndex.TabIndex = 10;
		cbAddNumberIndex.Text = "文件名加数字编号";
		cbAddNumberIndex.UseVisualStyleBackColor = true;
		cbFissionFolder.AutoSize = true;
		cbFissionFolder.Location = new System.Drawing.Point(133, 136);
		cbFissionFolder.Name = "cbFissionFolder";
		cbFissionFolder.Size = new System.Drawing.Size(134, 18);
		cbFissionFolder.TabIndex = 13;
		cbFissionFolder.Text = "输出至同名文件夹中";
		cbFissionFolder.UseVisualStyleBackColor = true;
		cbSoundTip.AutoSize = true;
		cbSoundTip.Checked = true;
		cbSoundTip.CheckState = System.Windows.Forms.CheckState.Checked;
		cbSoundTip.Location = new System.Drawing.Point(133, 47);
		cbSoundTip.Name = "cbSoundTip";
		cbSoundTip.Size = new System.Drawing.Size(74, 18);
		cbSoundTip.TabIndex = 5;
		cbSoundTip.Text = "声音提示";
		cbSoundTip.UseVisualStyleBackColor = true;
		cbSoundTip.CheckedChanged += new System.EventHandler(cbSoundTip_CheckedChanged);
		cbICardFirst.AutoSize = true;
		cbICardFirst.Location = new System.Drawing.Point(133, 92);
		cbICardFirst.Name = "cbICardFirst";
		cbICardFirst.Size = new System.Drawing.Size(66, 18);
		cbICardFirst.TabIndex = 8;
		cbICardFirst.Text = "I卡优先";
		cbICardFirst.UseVisualStyleBackColor = true;
		lblMaxTaskCount.AutoSize = true;
		lblMaxTaskCount.Location = new System.Drawing.Point(3, 70);
		lblMaxTaskCount.Name = "lblMaxTaskCount";
		lblMaxTaskCount.Size = new System.Drawing.Size(91, 14);
		lblMaxTaskCount.TabIndex = 73;
		lblMaxTaskCount.Text = "并行任务数量：";
		nudMaxTasks.BackColor = System.Drawing.SystemColors.Window;
		nudMaxTasks.Location = new System.Drawing.Point(94, 66);
		nudMaxTasks.Maximum = new decimal(new int[4] { 9, 0, 0, 0 });
		nudMaxTasks.Minimum = new decimal(new int[4] { 1, 0, 0, 0 });
		nudMaxTasks.Name = "nudMaxTasks";
		nudMaxTasks.ReadOnly = true;
		nudMaxTasks.Size = new System.Drawing.Size(42, 22);
		nudMaxTasks.TabIndex = 6;
		nudMaxTasks.WriteValue(new decimal(new int[4] { 3, 0, 0, 0 }));
		rbSleep.AutoSize = true;
		rbSleep.Location = new System.Drawing.Point(170, 25);
		rbSleep.Name = "rbSleep";
		rbSleep.Size = new System.Drawing.Size(49, 18);
		rbSleep.TabIndex = 2;
		rbSleep.Text = "休眠";
		rbSleep.UseVisualStyleBackColor = true;
		cbUseGPUAccel.AutoSize = true;
		cbUseGPUAccel.Checked = true;
		cbUseGPUAccel.CheckState = System.Windows.Forms.CheckState.Checked;
		cbUseGPUAccel.ForeColor = System.Drawing.Color.OrangeRed;
		cbUseGPUAccel.Location = new System.Drawing.Point(6, 92);
		cbUseGPUAccel.Name = "cbUseGPUAccel";
		cbUseGPUAccel.Size = new System.Drawing.Size(121, 18);
		cbUseGPUAccel.TabIndex = 7;
		cbUseGPUAccel.Tag = "9";
		cbUseGPUAccel.Text = "启用GPU硬件加速";
		cbUseGPUAccel.UseVisualStyleBackColor = true;
		cbUseGPUAccel.CheckedChanged += new System.EventHandler(cbUseGPUAccel_CheckedChanged);
		cbDeleteOriginalMedia.AutoSize = true;
		cbDeleteOriginalMedia.Location = new System.Drawing.Point(6, 158);
		cbDeleteOriginalMedia.Name = "cbDeleteOriginalMedia";
		cbDeleteOriginalMedia.Size = new System.Drawing.Size(122, 18);
		cbDeleteOriginalMedia.TabIndex = 14;
		cbDeleteOriginalMedia.Text = "处理后删除原视频";
		cbDeleteOriginalMedia.UseVisualStyleBackColor = true;
		cbDeleteOriginalMedia.CheckedChanged += new System.EventHandler(cbDeleteOriginalMedia_CheckedChanged);
		cbShowRemoveTip.AutoSize = true;
		cbShowRemoveTip.Checked = true;
		cbShowRemoveTip.CheckState = System.Windows.Forms.CheckState.Checked;
		cbShowRemoveTip.Location = new System.Drawing.Point(133, 158);
		cbShowRemoveTip.Name = "cbShowRemoveTip";
		cbShowRemoveTip.Size = new System.Drawing.Size(146, 18);
		cbShowRemoveTip.TabIndex = 15;
		cbShowRemoveTip.Text = "移除任务弹出确认提示";
		cbShowRemoveTip.UseVisualStyleBackColor = true;
		lblTaskFinished.AutoSize = true;
		lblTaskFinished.Location = new System.Drawing.Point(3, 6);
		lblTaskFinished.Name = "lblTaskFinished";
		lblTaskFinished.Size = new System.Drawing.Size(103, 14);
		lblTaskFinished.TabIndex = 14;
		lblTaskFinished.Text = "所有任务完成后：";
		cbAutoUpdate.AutoSize = true;
		cbAutoUpdate.Checked = true;
		cbAutoUpdate.CheckState = System.Windows.Forms.CheckState.Checked;
		cbAutoUpdate.Location = new System.Drawing.Point(6, 180);
		cbAutoUpdate.Name = "cbAutoUpdate";
		cbAutoUpdate.Size = new System.Drawing.Size(122, 18);
		cbAutoUpdate.TabIndex = 16;
		cbAutoUpdate.Text = "启用程序自动更新";
		cbAutoUpdate.UseVisualStyleBackColor = true;
		rbNone.AutoSize = true;
		rbNone.Checked = true;
		rbNone.Location = new System.Drawing.Point(18, 25);
		rbNone.Name = "rbNone";
		rbNone.Size = new System.Drawing.Size(61, 18);
		rbNone.TabIndex = 0;
		rbNone.TabStop = true;
		rbNone.Text = "无操作";
		rbNone.UseVisualStyleBackColor = true;
		rbShutdown.AutoSize = true;
		rbShutdown.Location = new System.Drawing.Point(94, 25);
		rbShutdown.Name = "rbShutdown";
		rbShutdown.Size = new System.Drawing.Size(49, 18);
		rbShutdown.TabIndex = 1;
		rbShutdown.Text = "关机";
		rbShutdown.UseVisualStyleBackColor = true;
		rbQuit.AutoSize = true;
		rbQuit.Location = new System.Drawing.Point(246, 25);
		rbQuit.Name = "rbQuit";
		rbQuit.Size = new System.Drawing.Size(73, 18);
		rbQuit.TabIndex = 3;
		rbQuit.Text = "退出程序";
		rbQuit.UseVisualStyleBackColor = true;
		cbOpenFolder.AutoSize = true;
		cbOpenFolder.Checked = true;
		cbOpenFolder.CheckState = System.Windows.Forms.CheckState.Checked;
		cbOpenFolder.Location = new System.Drawing.Point(18, 47);
		cbOpenFolder.Name = "cbOpenFolder";
		cbOpenFolder.Size = new System.Drawing.Size(110, 18);
		cbOpenFolder.TabIndex = 4;
		cbOpenFolder.Text = "打开输出文件夹";
		cbOpenFolder.UseVisualStyleBackColor = true;
		cbCloseToTrayIcon.AutoSize = true;
		cbCloseToTrayIcon.Location = new System.Drawing.Point(133, 180);
		cbCloseToTrayIcon.Name = "cbCloseToTrayIcon";
		cbCloseToTrayIcon.Size = new System.Drawing.Size(134, 18);
		cbCloseToTrayIcon.TabIndex = 17;
		cbCloseToTrayIcon.Text = "程序关闭到系统托盘";
		cbCloseToTrayIcon.UseVisualStyleBackColor = true;
		imgOptions.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		imgOptions.Image = ImageResources.GetOptionBg();
		imgOptions.Location = new System.Drawing.Point(339, 107);
		imgOptions.Name = "imgOptions";
		imgOptions.Size = new System.Drawing.Size(90, 90);
		imgOptions.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		imgOptions.TabIndex = 71;
		imgOptions.TabStop = false;
		btnReset.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		btnReset.Location = new System.Drawing.Point(12, 249);
		btnReset.Name = "btnReset";
		btnReset.Size = new System.Drawing.Size(75, 23);
		btnReset.TabIndex = 1;
		btnReset.Text = "重置";
		btnReset.UseVisualStyleBackColor = true;
		btnReset.Click += new System.EventHandler(btnReset_Click);
		base.AcceptButton = btnOk;
		AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		base.CancelButton = btnCancel;
		base.ClientSize = new System.Drawing.Size(464, 284);
		Controls.Add(tcOptions);
		Controls.Add(btnCancel);
		Controls.Add(btnOk);
		Controls.Add(btnReset);
		base.Name = "OptionForm";
		base.ShowInTaskbar = false;
		Text = "选项";
		((System.ComponentModel.ISupportInitialize)imgRemoveFrame).EndInit();
		((System.ComponentModel.ISupportInitialize)imgSubtitle).EndInit();
		((System.ComponentModel.ISupportInitialize)imgCover).EndInit();
		((System.ComponentModel.ISupportInitialize)imgFissionFolder).EndInit();
		((System.ComponentModel.ISupportInitialize)imgSeparateFolder).EndInit();
		tcOptions.ResumeLayout(false);
		convertPage.ResumeLayout(false);
		convertPage.PerformLayout();
		((System.ComponentModel.ISupportInitialize)nudCoverFrames).EndInit();
		((System.ComponentModel.ISupportInitialize)imgConvert).EndInit();
		pnlFormat.ResumeLayout(false);
		pnlFormat.PerformLayout();
		pnlFile.ResumeLayout(false);
		pnlFile.PerformLayout();
		optionPage.ResumeLayout(false);
		optionPage.PerformLayout();
		((System.ComponentModel.ISupportInitialize)nudMaxTasks).EndInit();
		((System.ComponentModel.ISupportInitialize)imgOptions).EndInit();
		ResumeLayout(false);
	}
}
