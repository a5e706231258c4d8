/*
 * Event data that carries a plain password in and an encrypted one out; both getters turn null
 * into an empty string, so readers never get null.
 */
using System;

namespace RalreRio
{
	public class EncryptPasswordEventArgs : EventArgs
	{
		private string _password;

		private string _encryptPassword;

		public string EncryptPassword
		{
			get
			{
				return this._encryptPassword ?? string.Empty;
			}
			set
			{
				this._encryptPassword = value;
			}
		}

		public string Password
		{
			get
			{
				return this._password ?? string.Empty;
			}
			set
			{
				this._password = value;
			}
		}

		public EncryptPasswordEventArgs(string password)
		{
			this._password = password;
		}
	}
}
