/*
 * Edits the watermark-removal time period: a check box turns period mode on and off, and two
 * numeric boxes hold a start and a length in seconds. The constructor fetches a RemoveWatermark
 * object, OnLoad copies its fields into the controls, and only OK writes the controls back onto
 * that object through Store. Cancel and Reset never call Store, so they leave the object as it
 * was.
 */
using System;
using System.Windows.Forms;
using SymeFen;

/// <summary>
/// 擦除水印时段设置
/// </summary>
public partial class RWPeriodFrom : BaseForm
{
    #region Public Methods

    /// <summary>
    /// 显示擦除水印时段设置
    /// </summary>
    public static bool ShowPeriodDialog(IWin32Window owner)
    {
        using (RWPeriodFrom form = new RWPeriodFrom())
        {
            return form.ShowDialog(owner) == DialogResult.OK;
        }
    }

    #endregion

    #region Private Fileds

    RemoveWatermark _rw;

    #endregion

    #region Life Cycle

    public RWPeriodFrom()
    {
        InitializeComponent();

        _rw = AppSettings.GetRemoveWatermark();
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);

        Init();
    }
    #endregion

    #region Private Methods
    /// <summary>
    /// 初始化时段设置界面
    /// </summary>
    private void Init()
    {
        this.cbPeriod.Checked = _rw.Period;
        // Setting Checked to the value it already holds raises no CheckedChanged event, so the
        // handler is called directly to make the enabled state of the start and length controls
        // match the flag.
        this.cbPeriod_CheckedChanged(this.cbPeriod, EventArgs.Empty);
        this.nudStart.WriteValue((decimal)_rw.Start);
        this.nudLength.WriteValue((decimal)_rw.Length);
    }

    /// <summary>
    /// 保存时段设置
    /// </summary>
    private void Store()
    {
        _rw.Period = cbPeriod.Checked;
        // The numeric boxes hold decimals with two places and a maximum of 9999; they are
        // converted back to double for the settings object.
        _rw.Start = (double)nudStart.ReadValue();
        _rw.Length = (double)nudLength.ReadValue();
    }

    #endregion

    #region Event Handlers

    private void btnOk_Click(object sender, EventArgs e)
    {
        Store();
        this.DialogResult = DialogResult.OK;
    }

    private void btnReset_Click(object sender, EventArgs e)
    {
        this.cbPeriod.Checked = false;
        // The handler is called directly for the same reason as in Init, because the box may
        // already be unchecked. Reset only changes the controls, and the values are saved only if
        // OK is pressed afterwards.
        this.cbPeriod_CheckedChanged(this.cbPeriod, e);
        this.nudStart.WriteValue(0);
        this.nudLength.WriteValue(3);
    }

    private void cbPeriod_CheckedChanged(object sender, EventArgs e)
    {
        this.nudStart.Enabled = this.lblSeconds.Enabled = this.lblLength.Enabled = this.nudLength.Enabled = cbPeriod.Checked;
    }
    #endregion
}
