#!/bin/bash
# 着信したときと同じようにポップアップを起動する。
#   使い方: ./popup.sh 発信者番号 着信した回線 自分の内線番号
# Debian の Mono で動かし、stubs/bin（ペイントと文書オープナーの代替）を PATH に入れ、opener.so を読み込ませる。
set -e
root=$(cd "$(dirname "$0")" && pwd)
dotnet build "$root/src/Hikari_FAX_Denwa_CTI_Popup.csproj" -v q -nologo >/dev/null
export MONO_IOMAP=all PATH="$root/stubs/bin:$PATH" LD_PRELOAD="$root/stubs/bin/opener.so"
cd "$root/src/bin/Debug/net48"
exec mono Hikari_FAX_Denwa_CTI_Popup.exe "$@"
