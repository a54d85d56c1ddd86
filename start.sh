#!/bin/bash
# Starts the site at http://127.0.0.1:$PORT/ (8080 unless set) and runs until stopped.
# SITE_ROOT serves another copy of the web root, already built.
here=$(cd "$(dirname "$0")" && pwd)
root=${SITE_ROOT:-$here/src/Term_Project_View}
port=${PORT:-8080}
[ -n "$SITE_ROOT" ] || dotnet build "$root" -v q -nologo || exit 1
mkdir -p "$root/Content/themes/images/Files"
[ -f "$root/App_Data/Shop.db" ] || sqlite3 "$root/App_Data/Shop.db" < "$root/App_Data/Shop.sql" || exit 1
run=$(mktemp -d)
cat > "$run/nginx.conf" <<END
daemon off;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
  access_log off;
  client_max_body_size 16m;
  server {
    listen 127.0.0.1:$port;
    root $root;
    location / {
      rewrite ^/\$ /Home/Index last;
      fastcgi_pass 127.0.0.1:$((port + 1));
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
END
trap 'rm -rf "$run"; kill 0' EXIT
fastcgi-mono-server4 /applications=/:"$root" /socket=tcp:127.0.0.1:$((port + 1)) &
nginx -c "$run/nginx.conf" &
echo "Site at http://127.0.0.1:$port/"
wait
