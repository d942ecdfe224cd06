#!/bin/bash
# Starts (or stops) a private dovecot (Debian's dovecot-imapd, dovecot-pop3d) on 127.0.0.1, the
# incoming mail server of the e-mail inbox monitors: IMAP and POP3 without TLS, one mailbox, user
# MAIL_USER (monitor) with password MAIL_PASSWORD (monitor-pw), kept as a Maildir under DIR.
#   run/mail.sh start DIR [MESSAGE...]   state (config, mailbox, log) under DIR; each MESSAGE file
#                                        (an RFC 822 message) is put into the mailbox as new mail
#   run/mail.sh stop DIR
# MAIL_IMAP_PORT (10143) and MAIL_POP3_PORT (10110) may be set.
# Needs: apt-get install -y dovecot-imapd dovecot-pop3d.
set -e
cmd=$1
dir=$2
[ -n "$cmd" ] && [ -n "$dir" ] || { echo "usage: $0 start|stop DIR [MESSAGE...]" >&2; exit 2; }
mkdir -p "$dir"
dir=$(cd "$dir" && pwd)

if [ "$cmd" = stop ]; then
    [ -f "$dir/run/master.pid" ] && kill "$(cat "$dir/run/master.pid")" 2>/dev/null || true
    exit 0
fi

user=${MAIL_USER:-monitor}
# the mailbox's owner: dovecot gives no mail access to root
uid=$(id -u); gid=$(id -g)
[ "$uid" = 0 ] && { uid=$(id -u nobody); gid=$(id -g nobody); }
echo "$user:{PLAIN}${MAIL_PASSWORD:-monitor-pw}" > "$dir/users"
cat > "$dir/dovecot.conf" <<CONF
base_dir = $dir/run
state_dir = $dir/state
log_path = $dir/dovecot.log
protocols = imap pop3
listen = 127.0.0.1
ssl = no
disable_plaintext_auth = no
first_valid_uid = $uid
mail_location = maildir:$dir/Maildir
passdb {
  driver = passwd-file
  args = $dir/users
}
userdb {
  driver = static
  args = uid=$uid gid=$gid home=$dir/Maildir
}
service imap-login {
  inet_listener imap {
    port = ${MAIL_IMAP_PORT:-10143}
  }
  inet_listener imaps {
    port = 0
  }
}
service pop3-login {
  inet_listener pop3 {
    port = ${MAIL_POP3_PORT:-10110}
  }
  inet_listener pop3s {
    port = 0
  }
}
CONF
mkdir -p "$dir/Maildir/new" "$dir/Maildir/cur" "$dir/Maildir/tmp"
shift 2
for message in "$@"; do
    cp "$message" "$dir/Maildir/new/$(date +%s).$RANDOM.$(hostname)"
done
chown -R "$uid:$gid" "$dir/Maildir"
dovecot -c "$dir/dovecot.conf"
