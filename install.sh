#!/usr/bin/env bash
# The setup, as a Windows setup does it: runs the [RunInstaller] classes of the assemblies in install.list,
# and registers the action plug-ins that have no installer of their own, as the plug-in factory reads them.
set -e
cd "$(dirname "$0")/bin"
# Mono's registry saves each write on a timer: a program that ends right after writing can crash in Mono's timer
# thread as it shuts down (its writes then may be lost), so such a step runs once more.
again() { "$@" || "$@"; }
for a in $(cat ../install.list); do again mono installutil.exe "$a"; done
again csharp -e '
foreach (var p in new[] { "_3MActions.PostItAction=3MActions", "ImageActions.ImageAction=ImageActions",
                          "MapiActions.MapiAction=MapiActions", "VisionObjectsActions.VisionObjectsAction=VisionObjectsActions" })
{
    var s = p.Split((char) 61);
    Microsoft.Win32.Registry.SetValue(@"HKEY_LOCAL_MACHINE\Software\Calbelia\ioSoftware\2.0\Actions",
        "Calbelia.Pen.Actions." + s[0], System.IO.Path.GetFullPath("Calbelia.Pen.Actions." + s[1] + ".dll"));
}'
