/*
 * Common base of the module settings interfaces, supplying SettingsChanged and LoadConfig events.
 */
using System;

namespace Calbelia.Pen.SoftwareConfiguration.Applicative
{
	public interface IModuleSoftwareConfiguration
	{
		event EventHandler SettingsChanged;

        event EventHandler LoadConfig;
	}
}
