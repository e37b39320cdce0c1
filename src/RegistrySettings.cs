using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using Microsoft.Win32;

namespace TelveDex
{
	/// <summary>
	/// Reads and writes registry values.
	/// </summary>
	class RegistrySettings
	{
		#region Non-instantiable
		// This constructor prevents accidental instantiation.
		private RegistrySettings() { }

		#endregion

		#region Constants
		/// <summary>
		/// Every setting in this class is a named value under this one subkey, in whichever root
		/// the accessor chooses.
		/// </summary>
		private static string subKeyName = @"SOFTWARE\Wow6432Node\SOLMEREN Home Inspector";

		#endregion

		#region Registry Property Accessors
		/// <summary>
		/// A registry property accessor that represents the company's name.  This value
		/// is stored in the HKEY_LOCAL_MACHINE tree.
		/// </summary>
		public static string CompanyName
		{
			get
			{
				// Every read goes to the registry and nothing is cached, so a value written
				// elsewhere is seen on the next read.
				return getRegistryValueString(RegistrySection.LocalMachine, "CompanyName");
			}
			set
			{
				setRegistryValueString(RegistrySection.LocalMachine, "CompanyName", value);
			}
		}

		/// <summary>
		/// A registry property accessor that represents the company's address.This value
		/// is stored in the HKEY_LOCAL_MACHINE tree.
		/// </summary>
		public static string CompanyAddress
		{
			get
			{
				return getRegistryValueString(RegistrySection.LocalMachine, "CompanyAddress");
			}
			set
			{
				setRegistryValueString(RegistrySection.LocalMachine, "CompanyAddress", value);
			}
		}

		/// <summary>
		/// A registry property accessor that represents the company's registration key.  This value
		/// is stored in the HKEY_LOCAL_MACHINE tree.
		/// </summary>
		public static string RegistrationKey
		{
			get
			{
				return getRegistryValueString(RegistrySection.LocalMachine, "RegistrationKey");
			}
			set
			{
				setRegistryValueString(RegistrySection.LocalMachine, "RegistrationKey", value);
			}
		}

		/// <summary>
		/// Determines whether a valid key integer pair is present in ther registry
		/// </summary>
		public static bool Registered
		{
			get
			{
				try
				{
					// Only a FormatException counts as unregistered. With no saved key, the stored
					// text is empty, so the conversion fails and the result is false. A number
					// outside the Int64 range raises OverflowException, and that reaches the
					// caller.
					Int64 companyKey = HashAlgorithm.RSHash(CompanyName);
					Int64 key = System.Convert.ToInt64(RegistrationKey);

					// Registration holds only when the saved number equals the value derived from
					// the current CompanyName, so changing the company name without a matching new
					// key reads as unregistered.
					if (key == companyKey)
						return true;
					else
						return false;
				}
				catch (FormatException)
				{
					return false;
				}
			}
		}

		/// <summary>
		/// A registry property accessor that represents the company's phone numbers.  This value
		/// is stored in the HKEY_LOCAL_MACHINE tree.
		/// </summary>
		public static string CompanyPhoneNumbers
		{
			get
			{
				return getRegistryValueString(RegistrySection.LocalMachine, "CompanyPhoneNumbers");
			}
			set
			{
				setRegistryValueString(RegistrySection.LocalMachine, "CompanyPhoneNumbers", value);
			}
		}

		/// <summary>
		/// A registry property accessor that represents the company's website.  This value
		/// is stored in the HKEY_LOCAL_MACHINE tree.
		/// </summary>
		public static string CompanyWebsite
		{
			get
			{
				return getRegistryValueString(RegistrySection.LocalMachine, "CompanyWebsite");
			}
			set
			{
				setRegistryValueString(RegistrySection.LocalMachine, "CompanyWebsite", value);
			}
		}


		/// <summary>
		/// A registry property accessor that represents the company's email address.  This value
		/// is stored in the HKEY_LOCAL_MACHINE tree.
		/// </summary>
		public static string CompanyEmailAddress
		{
			get
			{
				return getRegistryValueString(RegistrySection.LocalMachine, "CompanyEmailAddress");
			}
			set
			{
				setRegistryValueString(RegistrySection.LocalMachine, "CompanyEmailAddress", value);
			}
		}

		/// <summary>
		/// A registry property accessor that represents the company's EIN.  This value
		/// is stored in the HKEY_LOCAL_MACHINE tree.
		/// </summary>
		public static string CompanyEIN
		{
			get
			{
				return getRegistryValueString(RegistrySection.LocalMachine, "CompanyEIN");
			}
			set
			{
				setRegistryValueString(RegistrySection.LocalMachine, "CompanyEIN", value);
			}
		}


		/// <summary>
		/// A propertyPropertyInfo accessors that represents the company's logo.  This value is
		/// stored in the HKEY_LOCAL_MACHINE tree.
		/// </summary>
		public static Image CompanyLogo
		{
			get
			{
				// Each read builds a new Bitmap from the stored bytes, and the caller owns it.
				return getRegistryValueImage(RegistrySection.LocalMachine, "CompanyLogo");
			}
			set
			{
				// Setting null deletes the stored logo rather than writing an empty value.
				setRegistryValueImage (RegistrySection.LocalMachine, "CompanyLogo", value);
			}
		}


		/// <summary>
		/// A registry property accessor that represents the selected inspector's name.  This value
		/// is stored in the HKEY_LOCAL_MACHINE tree.
		/// </summary>
		public static string InspectorName
		{
			get
			{
				return getRegistryValueString(RegistrySection.LocalMachine, "InspectorName");
			}
			set
			{
				setRegistryValueString(RegistrySection.LocalMachine, "InspectorName", value);
			}
		}
		
		/// <summary>
		/// A registry property accessor that represents the selected inspector's credentials.  This value
		/// is stored in the HKEY_LOCAL_MACHINE tree.
		/// </summary>
		public static string InspectorCredentials
		{
			get
			{
				return getRegistryValueString(RegistrySection.LocalMachine, "InspectorCredentials");
			}
			set
			{
				setRegistryValueString(RegistrySection.LocalMachine, "InspectorCredentials", value);
			}
		}

		/// <summary>
		/// A propertyPropertyInfo accessors that represents the selected inspector's credential logo.  This value is
		/// stored in the HKEY_LOCAL_MACHINE tree.
		/// </summary>
		public static Image InspectorCredentialsLogo
		{
			get
			{
				return getRegistryValueImage(RegistrySection.LocalMachine, "InspectorCredentialsLogo");
			}
			set
			{
				setRegistryValueImage (RegistrySection.LocalMachine, "InspectorCredentialsLogo", value);
			}
		}

		/// <summary>
		/// A boolean registry property accessor indicating if the option dialog window will
		/// show at startup.  This value is stored in the HKEY_LOCAL_MACHINE tree.
		/// </summary>
		public static bool ShowOptionsAtStartup
		{
			get
			{
				// The value -1 means the key or value is absent, and it is read as true so the
				// options dialog shows until a choice is saved. Any stored value other than 1 or
				// -1 reads as false, so a stored 2 gives false, unlike getRegistryValueBool, where
				// any nonzero value is true.
				int temp = getRegistryValueInt(RegistrySection.LocalMachine, "ShowOptionsAtStartup", -1);
                if (temp == -1)
                {
                    return true;
                }
                if (temp == 1)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			set
			{
				setRegistryValueBool(RegistrySection.LocalMachine, "ShowOptionsAtStartup", value);
			}
		}

		/// <summary>
		/// Returns false until a value is saved, because getRegistryValueBool treats a missing
		/// value as 0.
		/// </summary>
		public static bool SuppressPrintOptionsDialog
		{
			get
			{
				return getRegistryValueBool(RegistrySection.LocalMachine, "SuppressPrintOptionsDialog");
			}
			set
			{
				setRegistryValueBool(RegistrySection.LocalMachine, "SuppressPrintOptionsDialog", value);
			}
		}

		/// <summary>
		/// Stores integer that represents the base color used inside the image editor. This
		/// value is stored in the HKEY_LOCAL_MACHINE tree.
		/// </summary>
		public static int ImageEditorColor
		{
			get
			{
				// This default is returned whenever the subkey or the value is absent.
				return getRegistryValueInt(RegistrySection.LocalMachine, "ImageEditorColor", -65536);
			}
			set
			{
				setRegistryValueInt(RegistrySection.LocalMachine, "ImageEditorColor", value);
			}
		}

		#endregion

		#region Registry IO Functions

		/// <summary>
		/// All shown accessors use LocalMachine. The CurrentUser branches in the helpers differ
		/// only in the root key they open.
		/// </summary>
		private enum RegistrySection { LocalMachine, CurrentUser };

		/// <summary>
		/// Returns a registry value string from a specific section of the tree.
		/// </summary>
		/// <param name="registrySection"> Determines the desired section of the tree.</param>
		/// <param name="valueName">The registry value name.</param>
		/// <returns></returns>
		private static string getRegistryValueString(RegistrySection registrySection, string valueName)
		{
			RegistryKey registryKey = null;

			switch (registrySection)
			{
				case RegistrySection.CurrentUser:
					// Opened read-only. OpenSubKey returns null when the subkey does not exist,
					// which the check below turns into a default.
					registryKey = Registry.CurrentUser.OpenSubKey(subKeyName);
					break;
				case RegistrySection.LocalMachine:
					registryKey = Registry.LocalMachine.OpenSubKey(subKeyName);
					break;
			}

			if (registryKey == null)
				return "";

			// A missing value yields an empty string, never null. A value stored as a kind other
			// than a string makes this cast throw. The key is closed either way.
			using (registryKey)
				return ((string)(registryKey.GetValue(valueName, "")));
		}

		/// <summary>
		/// Sets the value of a specific values in the registry tree.
		/// </summary>
		/// <param name="registrySection">Determines the desired section of the tree.</param>
		/// <param name="valueName">The registry value name.</param>
		/// <param name="valueString">The value to be set.</param>
		private static void setRegistryValueString(RegistrySection registrySection, string valueName, string valueString)
		{
			RegistryKey registryKey = null;

			switch (registrySection)
			{
				case RegistrySection.CurrentUser:
					// Opened writable, and the subkey is created on first write if it does not
					// exist yet.
					registryKey = Registry.CurrentUser.OpenSubKey(subKeyName, true);
					if (registryKey == null)
						registryKey = Registry.CurrentUser.CreateSubKey(subKeyName);
					break;
				case RegistrySection.LocalMachine:
					registryKey = Registry.LocalMachine.OpenSubKey(subKeyName, true);
					if (registryKey == null)
						registryKey = Registry.LocalMachine.CreateSubKey(subKeyName);
					break;
			}


			// Opening or creating the subkey happens outside this try, so failures there reach the
			// caller. Only a failing SetValue is written to the console and otherwise ignored.
			try
			{
				registryKey.SetValue(valueName, valueString, RegistryValueKind.String);
			}
			catch (Exception exception)
			{
				Console.WriteLine("Failed to save value. {0}", exception.ToString());
			}
			registryKey.Close();
		}

		/// <summary>
		/// Returns an image from a specific section in the registry.
		/// </summary>
		/// <param name="registrySection">The section of the registry to be searched.</param>
		/// <param name="valueName">The registry value name.</param>
		/// <returns></returns>
		private static Bitmap getRegistryValueImage(RegistrySection registrySection, string valueName)
		{
			RegistryKey registryKey = null;

			switch (registrySection)
			{
				case RegistrySection.CurrentUser:
					registryKey = Registry.CurrentUser.OpenSubKey(subKeyName);
					break;
				case RegistrySection.LocalMachine:
					registryKey = Registry.LocalMachine.OpenSubKey(subKeyName);
					break;
			}

			if (registryKey == null)
				return null;

			// byte[] contains the image in the format of a byte array.
			byte[] byteArray = (byte[])registryKey.GetValue(valueName, null);
			registryKey.Close();

			if (byteArray == null)
				return null; 

			// Translate the byte array into an image.
			Bitmap bitmap = new Bitmap(new MemoryStream(byteArray));
			return bitmap;
		}
		
		/// <summary>
		/// Saves a image to the registry.
		/// </summary>
		/// <param name="registrySection">The section of the registry to be saved to.</param>
		/// <param name="valueName">The registry value name.</param>
		/// <param name="valueImage">The image to be saved.</param>
		private static void setRegistryValueImage(RegistrySection registrySection, string valueName, Image valueImage)
		{
			// Determines what tree to use.
			RegistryKey registryKey = null;

			switch (registrySection)
			{
				case RegistrySection.CurrentUser:
					registryKey = Registry.CurrentUser.OpenSubKey(subKeyName, true);
					if (registryKey == null)
						registryKey = Registry.CurrentUser.CreateSubKey(subKeyName);
					break;
				case RegistrySection.LocalMachine:
					registryKey = Registry.LocalMachine.OpenSubKey(subKeyName, true);
					if (registryKey == null)
						registryKey = Registry.LocalMachine.CreateSubKey(subKeyName);
					break;
			}
		
			if (valueImage != null)
			{
				// Converts the image class into a byte[].
				TypeConverter converter = TypeDescriptor.GetConverter(valueImage.GetType());
				// The converter's byte array is what is stored. SetValue without a kind stores a
				// byte array as binary data, which is the form getRegistryValueImage casts back to
				// byte[].
				byte[] byteArray = (byte[])converter.ConvertTo(valueImage, typeof(byte[]));

				try
				{
					// Saves the byte[] to the registry.
					registryKey.SetValue(valueName, byteArray);
				}
				catch (Exception exception)
				{
					Console.WriteLine("Failed to save settings. {0}", exception.Message);
				}
			}
			else
			{
				// A null image removes the value so the getter returns null again. The check is
				// needed because DeleteValue throws when the value does not exist.
				if (registryKey.GetValue(valueName, null) != null)
				{
					registryKey.DeleteValue(valueName);
				}
			}
			registryKey.Close();
		}
        
		/// <summary>
		/// Returns a boolean from a specific section in the registry.
		/// </summary>
		/// <param name="registrySection">The section of the registry to be searched.</param>
		/// <param name="valueName">The registry value name.</param>
		/// <returns></returns>
		private static bool getRegistryValueBool(RegistrySection registrySection, string valueName)
		{
			RegistryKey registryKey = null;

			switch (registrySection)
			{
				case RegistrySection.CurrentUser:
					registryKey = Registry.CurrentUser.OpenSubKey(subKeyName);
					break;
				case RegistrySection.LocalMachine:
					registryKey = Registry.LocalMachine.OpenSubKey(subKeyName);
					break;
			}

			if (registryKey == null)
				return (false);

			// Missing values default to 0, so an absent setting reads as false. The cast to int
			// expects a DWORD, and any other stored kind throws. The key is closed either way.
			int value;
			using (registryKey)
				value = (int)(registryKey.GetValue(valueName, 0));
			if (value == 0)
			{
				// Posistion 0 is false
				return (false);
			}
			else
			{
				// Anything else is true
				return (true);
			}
		}
		
		/// <summary>
		/// Saves a boolean to the registry.
		/// </summary>
		/// <param name="registrySection">The section of the registry to be saved to.</param>
		/// <param name="valueName">The registry value name.</param>
		/// <param name="valueBoolean">The boolean to be saved.</param>
		private static void setRegistryValueBool(RegistrySection registrySection, string valueName, bool valueBoolean)
		{
			RegistryKey registryKey = null;

			switch (registrySection)
			{
				case RegistrySection.CurrentUser:
					registryKey = Registry.CurrentUser.OpenSubKey(subKeyName, true);
					if (registryKey == null)
						registryKey = Registry.CurrentUser.CreateSubKey(subKeyName);
					break;
				case RegistrySection.LocalMachine:
					registryKey = Registry.LocalMachine.OpenSubKey(subKeyName, true);
					if (registryKey == null)
						registryKey = Registry.LocalMachine.CreateSubKey(subKeyName);
					break;
			}

			// The two branches differ only in the number written.
			if (valueBoolean)
			{
                try
                {
                    // 1 = true
                    registryKey.SetValue(valueName, 1, RegistryValueKind.DWord);
                }
                catch (Exception exception)
                {
                    Console.WriteLine("Failed to save value. {0}", exception.Message);
                }
			}
			else
			{
                try
                {
                    // 0 = false
                    registryKey.SetValue(valueName, 0, RegistryValueKind.DWord);
                }
                catch (Exception exception)
                {
                    Console.WriteLine("Failed to save value. {0}", exception.Message);
                }
			}
			registryKey.Close();
		}
		
		
		/// <summary>
		/// Returns a integer from the registry.
		/// </summary>
		/// <param name="registrySection">The section of the registry to be searched.</param>
		/// <param name="valueName">The registry value name.</param>
		/// <param name="defaultValue">A default value if the valuename is not found.</param>
		/// <returns></returns>
		private static int getRegistryValueInt(RegistrySection registrySection, string valueName, int defaultValue)
		{
			RegistryKey registryKey = null;

			switch (registrySection)
			{
				case RegistrySection.CurrentUser:
					registryKey = Registry.CurrentUser.OpenSubKey(subKeyName);
					break;
				case RegistrySection.LocalMachine:
					registryKey = Registry.LocalMachine.OpenSubKey(subKeyName);
					break;
			}

			if (registryKey == null)
				return defaultValue;

			// The default is returned when the value is absent. A stored value that is not a DWORD
			// makes this cast throw. The key is closed either way.
			using (registryKey)
				return (int)(registryKey.GetValue(valueName, defaultValue));
		}
		
		/// <summary>
		/// Saves a integer to the registry.
		/// </summary>
		/// <param name="registrySection">The section of the registry to be saved to.</param>
		/// <param name="valueName">The registry value name.</param>
		/// <param name="valueInt">The integer to be saved.</param>
		private static void setRegistryValueInt(RegistrySection registrySection, string valueName, int valueInt)
		{
			RegistryKey registryKey = null;

			switch (registrySection)
			{
				case RegistrySection.CurrentUser:
					registryKey = Registry.CurrentUser.OpenSubKey(subKeyName, true);
					if (registryKey == null)
						registryKey = Registry.CurrentUser.CreateSubKey(subKeyName);
					break;
				case RegistrySection.LocalMachine:
					registryKey = Registry.LocalMachine.OpenSubKey(subKeyName, true);
					if (registryKey == null)
						registryKey = Registry.LocalMachine.CreateSubKey(subKeyName);
					break;
			}

			try
			{
				registryKey.SetValue(valueName, valueInt, RegistryValueKind.DWord);
			}
			catch (Exception exception)
			{
				Console.WriteLine("Failed to save value. {0}", exception.Message);
			}
			registryKey.Close();
		}
		#endregion
	}
}
