#!/usr/bin/env bash
# The setup, as a Windows setup does it: runs the [RunInstaller] classes of the assemblies in install.list,
# and registers the action plug-ins that have no installer of their own, as the plug-in factory reads them.
set -e
cd "$(dirname "$0")/bin"
for a in $(cat ../install.list); do mono installutil.exe "$a"; done
csharp -e '
foreach (var p in new[] { "_3MActions.PostItAction=3MActions", "ImageActions.ImageAction=ImageActions",
                          "MapiActions.MapiAction=MapiActions", "VisionObjectsActions.VisionObjectsAction=VisionObjectsActions" })
{
    var s = p.Split((char) 61);
    Microsoft.Win32.Registry.SetValue(@"HKEY_LOCAL_MACHINE\Software\Calbelia\ioSoftware\2.0\Actions",
        "Calbelia.Pen.Actions." + s[0], System.IO.Path.GetFullPath("Calbelia.Pen.Actions." + s[1] + ".dll"));
}'
