#!/usr/bin/env bash
# Install step of the Crystal Reports stand-in: makes the key in Mono's HKLM registry that a
# Crystal Reports runtime install leaves and that the console checks for before it runs a
# report (SOFTWARE\Business Objects). The stand-in's assembly itself is copied with the parts.
set -euo pipefail
timeout 120 csharp -e 'Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Business Objects").Close();'
