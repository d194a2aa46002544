/*
 * Keeps a tray NotifyIcon given by the caller, shortens tooltip text to fit a length cap, and
 * builds context-menu items that are wired to click handlers. The constructor stores the icon, and
 * tooltip updates write straight to it, while building menu items uses no shared state.
 */
using log4net;
using System;
using System.Windows.Forms;
using static System.Reflection.MethodBase;

namespace QUAMEFEN {
	public class HostManager {
		private static readonly ILog log = LogManager.GetLogger(GetCurrentMethod().DeclaringType);

        #region notify_icon
        public bool IsDecorated { get; private set; }
		private readonly NotifyIcon notifyIcon;
        private static readonly int MaxTooltipLength = 63;
        /// <summary>
        /// A null toolTipText throws NullReferenceException when its Length is read.
        /// </summary>
        public void SetNotifyIconToolTip(string toolTipText) {
            // Text of 63 or more characters is cut to 60 and given "...", so the result is 63
            // characters at most. Text of exactly 63 is also shortened.
            notifyIcon.Text = toolTipText.Length >= MaxTooltipLength ? toolTipText.Substring(0, MaxTooltipLength - 3) + "..." : toolTipText;
        }
        #endregion notify_icon

        #region tool_strip
        /// <summary>
        /// Attaches the handler only when one is given, so a null handler yields a menu item that
        /// does nothing when clicked.
        /// </summary>
        private ToolStripMenuItem ToolStripMenuItemWithHandler(string displayText, int enabledCount, int disabledCount, EventHandler eventHandler) {
            var menuItem = new ToolStripMenuItem(displayText);
            if (eventHandler != null) {
                menuItem.Click += eventHandler;
            }
            return menuItem;
        }

        /// <summary>
        /// Forwards to the private overload with both counts set to zero.
        /// </summary>
        public ToolStripMenuItem ToolStripMenuItemWithHandler(string displayText, EventHandler eventHandler)
			=> ToolStripMenuItemWithHandler(displayText, 0, 0, eventHandler);
        #endregion tool_strip

        public HostManager(NotifyIcon notifyIcon)
			=> this.notifyIcon = notifyIcon;
	}
}
