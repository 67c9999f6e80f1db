#!/usr/bin/env bash
# Starts the program as a user would: builds it, starts a local FTP server (Debian's pyftpdlib on
# 127.0.0.1:2121, account sfv / sfv) whose folder holds the sample package of stubs/pacote zipped as
# pacote_1_1.zip, then runs the program on Mono. The server stops when the program closes.
set -e
cd "$(dirname "$0")"
dotnet build SFVMobile.Mobile5/SFVMobile.Mobile5.csproj -nologo -v q
ftp=$(mktemp -d)
(cd stubs/pacote && /usr/bin/python3 -c 'import glob, sys, zipfile
with zipfile.ZipFile(sys.argv[1], "w", zipfile.ZIP_DEFLATED) as z:
    [z.write(f) for f in sorted(glob.glob("*.xml"))]' "$ftp/pacote_1_1.zip")
/usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p 2121 -d "$ftp" -u sfv -P sfv -w >"$ftp.log" 2>&1 &
servidor=$!
trap 'kill $servidor 2>/dev/null; rm -rf "$ftp" "$ftp.log"' EXIT
sleep 1
LANG=pt_BR.UTF-8 MONO_IOMAP=all mono bin/SFVMobile.Mobile5.exe
