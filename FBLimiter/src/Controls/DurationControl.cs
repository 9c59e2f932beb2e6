/*
 * Lets the user choose a daily allowance in whole hours on a slider and reports OK or Cancel to
 * its owner. ControlInitialize stores a permission and fills the slider and usage label from it.
 * After OKClick, the owner reads DailyAllowedUsage in minutes.
 */
#pragma warning disable
using FBLimiterShared.Models.Permission;
using System;
using System.Windows.Forms;

namespace FBLimiter.Controls
{
    public partial class DurationControl : UserControl
    {
        public event EventHandler CancelClick;
        public event EventHandler OKClick;
        /// <summary>
        /// Converts slider hours to minutes. With the slider's range of 0 to 10, the result runs
        /// from 0 to 600; for example, 3 gives 180.
        /// </summary>
        public int DailyAllowedUsage { get { return sldAllowedUsage.Value * 60; } }

        public DurationControl()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if(OKClick != null)
            {
                // If the slider is undefined, OK behaves as Cancel. Nothing is raised when OKClick
                // has no subscriber.
                if(!sldAllowedUsage.Undefined)
                {
                    OKClick(this, EventArgs.Empty);
                }
                else if(CancelClick != null)
                {
                    CancelClick(this, EventArgs.Empty);
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if(CancelClick != null)
            {
                CancelClick(this, EventArgs.Empty);
            }
        }

        private void InitializeValues()
        {
            sldAllowedUsage.SetUndefinedValues(null);
            if (categoryPermission != null)
            {
                // Integer division by 60 drops partial hours, so 90 minutes shows as 1.
                sldAllowedUsage.Value = categoryPermission.DurationPermissions.DailyAllowedUsage / 60;
                if (categoryPermission.DurationPermissions.DailyAllowedUsage > 0)
                {
                    // The spent time shown is capped at the allowance: 150 spent of 120 allowed
                    // shows 120.
                    if (categoryPermission.DurationPermissions.DailySpent > categoryPermission.DurationPermissions.DailyAllowedUsage)
                    {
                        lblCurrentUsage.Text = string.Format(Messages.AboutTexts.DurationSpentText(), categoryPermission.DurationPermissions.DailyAllowedUsage);
                    }
                    else
                    {
                        lblCurrentUsage.Text = string.Format(Messages.AboutTexts.DurationSpentText(), categoryPermission.DurationPermissions.DailySpent);
                    }
                }
                else
                {
                    // A zero allowance shows the undefined text instead of the spent time.
                    lblCurrentUsage.Text = string.Format(Messages.AboutTexts.DurationUndefined());
                }
            }
        }

        private CategoryPermission categoryPermission;
        public void ControlInitialize(CategoryPermission categoryPermission)
        {
            this.categoryPermission = categoryPermission;
            InitializeValues();
        }
    }
}
