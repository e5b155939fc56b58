#!/bin/bash
# テスト: 足りないものを入れ、すべてをビルドし、Xvfb の上で Mono と xunit の console runner でテストする。
set -e
cd "$(dirname "$0")/.."
root=$(pwd)
pkgs="mono-complete xvfb xauth ghostscript libsqlite3-0 dovecot-imapd dovecot-pop3d fonts-ipafont-gothic gcc"
if ! dpkg -s $pkgs >/dev/null 2>&1; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y --no-install-recommends $pkgs
fi
dotnet build tests/tests.csproj

runner=${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48
work=$(mktemp -d)
chmod 755 "$work"
bash tests/mail-server.sh "$work/mail"
pids=$(cat "$work/mail/run/master.pid")
trap 'kill $pids' EXIT
export HOME=$work/home STUB_LOG=$work/stub.log FAX_ARCHIVE=$work/fax
mkdir -p "$HOME"
export MONO_IOMAP=all PATH="$root/stubs/bin:$PATH" LD_PRELOAD="$root/stubs/bin/opener.so"
if [ -z "$DISPLAY" ]; then
    Xvfb :97 -screen 0 1280x800x24 >/dev/null 2>&1 &
    pids="$pids $!"
    export DISPLAY=:97
fi
# 画面のあるテストは AppDomain を分けずに、プログラムと同じフォルダで実行する
cd tests/bin/Debug/net48
cp "$runner"/* .
set +e
mono xunit.console.exe tests.dll -noappdomain "$@" | tee "$work/xunit.log"
# 結果は runner の集計で判断する（Mono は終了時のファイナライザーで NotifyIcon の後始末に失敗して終了コードを変えることがある）
summary=$(sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$work/xunit.log")
[ -n "$summary" ] || { echo "xunit: no summary"; exit 1; }
read t e f s <<< "$summary"
echo "xunit: $((t - e - f - s)) passed, $((e + f)) failed, $s skipped"
[ "$t" -gt 0 ] && [ $((e + f)) -eq 0 ]
