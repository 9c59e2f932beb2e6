/*
 * A Windows Forms panel for editing one category's weekly time lock as a grid of blocked or
 * allowed time blocks. ControlInitialize takes a CategoryPermission and copies its
 * TimeLockPermissions.TimeSettings into the selector. The OK and Cancel buttons only raise OKClick
 * and CancelClick; the control never writes the grid back to the permission. The owner reads
 * TimeLockSettings on OK to get the edited grid, one array per day.
 */
using System;
using System.Collections.Generic;
using FBLimiter.Helpers;
using FBLimiterShared.Models.Permission;
using MemoryPatching;
using System.Windows.Forms;

namespace FBLimiter.Controls
{
    public class TimeLockControl : UserControl
    {
        #region Public Events

        public event EventHandler OKClick;
        public event EventHandler CancelClick;

        #endregion

        #region Public Properties

        /// <summary>
        /// Copies the selector's two-dimensional grid into a new list, row i becoming day i, so
        /// callers get arrays detached from the selector.
        /// </summary>
        public List<DorneBex.AxiomBool[]> TimeLockSettings
        {
            get
            {
                List<DorneBex.AxiomBool[]> result = new List<DorneBex.AxiomBool[]>();
                DorneBex.AxiomBool[,] timeBlockArrays = axiomTimeSelector.GetAllTimeBlockage();
                for (int i = 0; i < DorneBex.AxiomConstant.User_Work_Hours_Days_On_Week; i++)
                {
                    DorneBex.AxiomBool[] dayArray = new DorneBex.AxiomBool[DorneBex.AxiomConstant.User_Work_Hours_Time_Blocks_On_Day];
                    for (int j = 0; j < DorneBex.AxiomConstant.User_Work_Hours_Time_Blocks_On_Day; j++)
                    {
                        dayArray[j] = timeBlockArrays[i, j];
                    }

                    result.Add(dayArray);
                }

                return result;
            }
        }

        #endregion

        #region Private Fields

        private System.ComponentModel.IContainer components = null;
        private DorneBex.AxiomTimeSelector axiomTimeSelector;
        private DorneBex.AxiomButton axiomButtonCancel;
        private DorneBex.AxiomButton axiomButtonOk;

        /// <summary>
        /// The permission passed to ControlInitialize; used only to fill the grid and never written
        /// to.
        /// </summary>
        private CategoryPermission _categoryPermission;

        #endregion

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the TimeLockControl class.
        /// </summary>
        public TimeLockControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Call after construction; until then the grid shows whatever the selector starts with.
        /// </summary>
        public void ControlInitialize(CategoryPermission categoryPermission)
        {
            _categoryPermission = categoryPermission;
            SetLockArrayInUi();
        }

        #endregion

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds the selector and the two buttons, sets their look and position, and wires each
        /// button's Click to the handler that raises the matching event.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeLockControl));
            DorneBex.AxiomTimeSelectorItemRenderer axiomTimeSelectorItemRenderer1 = new DorneBex.AxiomTimeSelectorItemRenderer();
            this.axiomTimeSelector = new DorneBex.AxiomTimeSelector();
            this.axiomButtonCancel = new DorneBex.AxiomButton();
            this.axiomButtonOk = new DorneBex.AxiomButton();
            this.SuspendLayout();
            // 
            // axiomTimeSelector
            // 
            this.axiomTimeSelector.BackgroundImage = (System.Drawing.Image)resources.GetObject(MemoryPatcher.DecryptString(9624));
            this.axiomTimeSelector.BackgroundImageLayout = ImageLayout.Stretch;
            this.axiomTimeSelector.Color1 = System.Drawing.Color.FromArgb(24, 24, 24);
            this.axiomTimeSelector.Color2 = System.Drawing.Color.FromArgb(44, 44, 44);
            this.axiomTimeSelector.Font = new System.Drawing.Font(MemoryPatcher.DecryptString(9694), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)238);
            this.axiomTimeSelector.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.axiomTimeSelector.GreenLightColor = System.Drawing.Color.FromArgb(147, 225, 18);
            this.axiomTimeSelector.Location = new System.Drawing.Point(70, 25);
            this.axiomTimeSelector.Name = MemoryPatcher.DecryptString(9714);
            this.axiomTimeSelector.RedLightColor = System.Drawing.Color.FromArgb(225, 18, 27);
            this.axiomTimeSelector.Renderer = axiomTimeSelectorItemRenderer1;
            this.axiomTimeSelector.Size = new System.Drawing.Size(494, 286);
            this.axiomTimeSelector.Style = MemoryPatcher.DecryptString(9752);
            this.axiomTimeSelector.TabIndex = 3;
            this.axiomTimeSelector.Text = MemoryPatcher.DecryptString(9770);
            this.axiomTimeSelector.TitleColor1 = System.Drawing.Color.FromArgb(66, 70, 59);
            this.axiomTimeSelector.TitleColor2 = System.Drawing.Color.FromArgb(91, 108, 80);
            this.axiomTimeSelector.UndefinedColor = System.Drawing.Color.FromArgb(128, 128, 128);
            // 
            // axiomButtonCancel
            // 
            this.axiomButtonCancel.BackColor = System.Drawing.Color.Transparent;
            this.axiomButtonCancel.Checked = false;
            this.axiomButtonCancel.CheckedImage = null;
            this.axiomButtonCancel.CheckedImageDisabled = null;
            this.axiomButtonCancel.CheckedImageDown = null;
            this.axiomButtonCancel.CheckedImageOver = null;
            this.axiomButtonCancel.Color1 = System.Drawing.Color.FromArgb(139, 168, 93);
            this.axiomButtonCancel.Color2 = System.Drawing.Color.FromArgb(44, 44, 44);
            this.axiomButtonCancel.Color3 = System.Drawing.Color.FromArgb(255, 255, 255);
            this.axiomButtonCancel.DefaultImage = null;
            this.axiomButtonCancel.Font = new System.Drawing.Font(MemoryPatcher.DecryptString(9810), 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.axiomButtonCancel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.axiomButtonCancel.ImageDisabled = null;
            this.axiomButtonCancel.ImageDown = null;
            this.axiomButtonCancel.ImageOver = null;
            this.axiomButtonCancel.Location = new System.Drawing.Point(489, 317);
            this.axiomButtonCancel.Name = MemoryPatcher.DecryptString(9830);
            this.axiomButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.axiomButtonCancel.Style = MemoryPatcher.DecryptString(9852);
            this.axiomButtonCancel.TabIndex = 5;
            this.axiomButtonCancel.Text = MemoryPatcher.DecryptString(9870);
            this.axiomButtonCancel.Undefined = false;
            this.axiomButtonCancel.UndefinedImage = null;
            this.axiomButtonCancel.UndefinedImageDown = null;
            this.axiomButtonCancel.UndefinedImageOver = null;
            this.axiomButtonCancel.UseVisualStyleBackColor = false;
            this.axiomButtonCancel.Click += new EventHandler(this.axiomButtonCancel_Click);
            // 
            // axiomButtonOk
            // 
            this.axiomButtonOk.BackColor = System.Drawing.Color.Transparent;
            this.axiomButtonOk.Checked = false;
            this.axiomButtonOk.CheckedImage = null;
            this.axiomButtonOk.CheckedImageDisabled = null;
            this.axiomButtonOk.CheckedImageDown = null;
            this.axiomButtonOk.CheckedImageOver = null;
            this.axiomButtonOk.Color1 = System.Drawing.Color.FromArgb(139, 168, 93);
            this.axiomButtonOk.Color2 = System.Drawing.Color.FromArgb(44, 44, 44);
            this.axiomButtonOk.Color3 = System.Drawing.Color.FromArgb(255, 255, 255);
            this.axiomButtonOk.DefaultImage = null;
            this.axiomButtonOk.Font = new System.Drawing.Font(MemoryPatcher.DecryptString(9886), 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.axiomButtonOk.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.axiomButtonOk.ImageDisabled = null;
            this.axiomButtonOk.ImageDown = null;
            this.axiomButtonOk.ImageOver = null;
            this.axiomButtonOk.Location = new System.Drawing.Point(405, 317);
            this.axiomButtonOk.Name = MemoryPatcher.DecryptString(9906);
            this.axiomButtonOk.Size = new System.Drawing.Size(75, 23);
            this.axiomButtonOk.Style = MemoryPatcher.DecryptString(9920);
            this.axiomButtonOk.TabIndex = 4;
            this.axiomButtonOk.Text = MemoryPatcher.DecryptString(9938);
            this.axiomButtonOk.Undefined = false;
            this.axiomButtonOk.UndefinedImage = null;
            this.axiomButtonOk.UndefinedImageDown = null;
            this.axiomButtonOk.UndefinedImageOver = null;
            this.axiomButtonOk.UseVisualStyleBackColor = false;
            this.axiomButtonOk.Click += new EventHandler(this.axiomButtonOk_Click);
            // 
            // TimeLockControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.axiomButtonCancel);
            this.Controls.Add(this.axiomButtonOk);
            this.Controls.Add(this.axiomTimeSelector);
            this.Name = MemoryPatcher.DecryptString(9946);
            this.Size = new System.Drawing.Size(635, 363);
            this.ResumeLayout(false);
        }

        private void SetLockArrayInUi()
        {
            // Clearing first means a null permission leaves an empty grid and no blocks from an
            // earlier category remain.
            axiomTimeSelector.ResetAllTimeBlockage();

            if (_categoryPermission != null)
            {
                axiomTimeSelector.SetAllTimeBlockage(_categoryPermission.TimeLockPermissions.TimeSettings.ToListOfAxiomBoolArrays().ToArray());
            }
        }

        private void axiomButtonOk_Click(object sender, EventArgs e)
        {
            OnOKClick();
        }

        private void OnOKClick()
        {
            // With no subscriber the event field is null, and invoking it would throw
            // NullReferenceException.
            if (OKClick != null)
            {
                OKClick(this, EventArgs.Empty);
            }
        }

        private void axiomButtonCancel_Click(object sender, EventArgs e)
        {
            OnCancelClick();
        }

        private void OnCancelClick()
        {
            if (CancelClick != null)
            {
                CancelClick(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
