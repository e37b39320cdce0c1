using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace MRUSample
{
	/// <summary>
	/// Keeps the most recently used files in the registry under CurrentUser and lists them in the
	/// Recent Files submenu; choosing one calls the owner's OpenMRUFile.
	/// </summary>
	public class MRUManager
	{
		private const int maxFiles = 4;

		private IMRUClient owner;
		private ToolStripMenuItem recentFilesMenuItem;
		private string registryPath;
		private List<string> files = new List<string>();

		/// <summary>
		/// Loads the list kept under registryPath and fills the submenu.
		/// </summary>
		public void Initialize(IMRUClient owner, ToolStripMenuItem recentFilesMenuItem, string registryPath)
		{
			this.owner = owner;
			this.recentFilesMenuItem = recentFilesMenuItem;
			this.registryPath = registryPath + "\\MRU";

			RegistryKey key = Registry.CurrentUser.OpenSubKey(this.registryPath);
			if (key != null)
			{
				for (int i = 0; i < maxFiles; i++)
				{
					string file = (string)key.GetValue("File" + (i + 1), null);
					if (file != null)
						files.Add(file);
				}
				key.Close();
			}

			refreshMenu();
		}

		/// <summary>
		/// Puts the file first, dropping an older entry for it and the oldest past the limit.
		/// </summary>
		public void Add(string fileName)
		{
			string fullName = Path.GetFullPath(fileName);

			files.RemoveAll(delegate(string file) { return string.Compare(file, fullName, true) == 0; });
			files.Insert(0, fullName);
			if (files.Count > maxFiles)
				files.RemoveRange(maxFiles, files.Count - maxFiles);

			RegistryKey key = Registry.CurrentUser.CreateSubKey(registryPath);
			for (int i = 0; i < maxFiles; i++)
			{
				if (i < files.Count)
					key.SetValue("File" + (i + 1), files[i]);
				else if (key.GetValue("File" + (i + 1), null) != null)
					key.DeleteValue("File" + (i + 1));
			}
			key.Close();

			refreshMenu();
		}

		private void refreshMenu()
		{
			recentFilesMenuItem.DropDownItems.Clear();

			for (int i = 0; i < files.Count; i++)
			{
				ToolStripMenuItem item = new ToolStripMenuItem((i + 1) + " " + files[i]);
				item.Tag = files[i];
				item.Click += new EventHandler(menuItem_Click);
				recentFilesMenuItem.DropDownItems.Add(item);
			}

			recentFilesMenuItem.Enabled = files.Count > 0;
		}

		private void menuItem_Click(object sender, EventArgs e)
		{
			owner.OpenMRUFile((string)((ToolStripMenuItem)sender).Tag);
		}
	}
}
