/*
 * Declares two handler delegate types, each taking a sender and, in turn, an
 * EncryptPasswordEventArgs or a ValidatePasswordCharEventArgs.
 */
namespace RalreRio
{
	public delegate void EncryptPasswordEventHandler(object sender, EncryptPasswordEventArgs e);

	public delegate void ValidatePasswordCharEventHandler(object sender, ValidatePasswordCharEventArgs e);
}
