#!/usr/bin/env bash
# CUPS with a cups-pdf queue "PDF" as the default printer; every print lands as a PDF file in $CUPS_PDF_DIR.
set -euo pipefail
dir=${CUPS_PDF_DIR:-/var/spool/cups-pdf/out}
dpkg -s cups printer-driver-cups-pdf >/dev/null 2>&1 || { apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq --no-install-recommends cups printer-driver-cups-pdf >/dev/null; }
grep -qx "Out $dir" /etc/cups/cups-pdf.conf || { sed -i '/^Out /d;/^AnonDirName /d' /etc/cups/cups-pdf.conf
  printf 'Out %s\nAnonDirName %s\n' "$dir" "$dir" >> /etc/cups/cups-pdf.conf; }
mkdir -p "$dir" && chmod 1777 "$dir"
lpstat -r 2>/dev/null | grep -qx "scheduler is running" || { mkdir -p /run/cups; cupsd; for i in $(seq 50); do lpstat -r | grep -qx "scheduler is running" && break; sleep 0.1; done; }
lpstat -v PDF >/dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null
lpadmin -d PDF
