/*
 * Adds a public CheckAccess flag to the partial Options class that OptionsManager serialises.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using System.Xml.Serialization;
using FBLimiterShared.Models;
using FBLimiterShared.Controllers;
using OptionsPersistence;
using FBLimiterShared.Helpers;

namespace FBLimiter.Models
{
    public partial class Options
    {
        public bool CheckAccess;

    }
}
