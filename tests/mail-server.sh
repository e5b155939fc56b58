#!/bin/bash
# テスト用のメールサーバー: Debian の dovecot を 127.0.0.1 の IMAP(143) と POP3(110) で起動する。
# アカウントは cti2 と cti3（パスワード cti）で、INBOX と Sent を持つ。使い方: mail-server.sh 作業フォルダ
set -e
dir=$1
mkdir -p "$dir/run" "$dir/state" "$dir/home"
chown mail:mail "$dir/home"
printf 'cti2:{PLAIN}cti\ncti3:{PLAIN}cti\n' > "$dir/users"
cat > "$dir/dovecot.conf" <<CONF
protocols = imap pop3
listen = 127.0.0.1
base_dir = $dir/run
state_dir = $dir/state
log_path = $dir/dovecot.log
ssl = no
disable_plaintext_auth = no
auth_mechanisms = plain login
first_valid_uid = $(id -u mail)
passdb {
  driver = passwd-file
  args = scheme=PLAIN $dir/users
}
userdb {
  driver = static
  args = uid=mail gid=mail home=$dir/home/%u
}
mail_location = maildir:~/Maildir
namespace inbox {
  inbox = yes
  separator = /
  mailbox Sent {
    auto = create
    special_use = \Sent
  }
}
CONF
dovecot -c "$dir/dovecot.conf"
for i in $(seq 50); do
    (exec 3<>/dev/tcp/127.0.0.1/143) 2>/dev/null && (exec 3<>/dev/tcp/127.0.0.1/110) 2>/dev/null && exit 0
    sleep 0.1
done
echo "dovecot did not start" >&2
cat "$dir/dovecot.log" >&2
exit 1
