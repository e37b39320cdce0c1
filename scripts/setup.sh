#!/usr/bin/env bash
# Installs what the program and its tests need (Debian packages, NuGet packages) and sets up
# the printer's stand-in: a CUPS queue "PDF" that writes each printed job as a PDF file into
# $HOME/PDF. Mono prints, and even previews, only when a printer is installed.
set -euo pipefail

packages="mono-devel libmono-system-windows-forms4.0-cil libgdiplus xvfb xauth gcc cups printer-driver-cups-pdf"
missing=""
for package in $packages; do
    dpkg -s "$package" > /dev/null 2>&1 || missing="$missing $package"
done
if [ -n "$missing" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi

pgrep -x cupsd > /dev/null || /usr/sbin/cupsd
for i in $(seq 1 20); do
    lpstat -r 2> /dev/null | grep -q "is running" && break
    sleep 0.5
done
lpstat -p PDF > /dev/null 2>&1 || lpadmin -p PDF -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd -E
# The program lays its pages out on Letter paper.
lpadmin -p PDF -o PageSize=Letter
lpadmin -d PDF
