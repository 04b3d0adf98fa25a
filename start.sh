#!/usr/bin/env bash
# Starts NorriTo: fastcgi-mono-server4 (Mono's ASP.NET) behind nginx on 127.0.0.1:PORT
# (the first argument, else $PORT, else 8080), and stops both when interrupted.
# The database src/App_Data/NorriTo.db is made from schema.sql and data.sql when it is missing.
# RUN_DIR (default .run) holds logs and nginx's files; with FRESH=1 the site is served from a copy of
# src/ in RUN_DIR, with a new database (the tests use this).
set -eu
here=$(cd "$(dirname "$0")" && pwd)
port=${1:-${PORT:-8080}}
fcgi=$((port + 1))
run=$(mkdir -p "${RUN_DIR:-$here/.run}" && cd "${RUN_DIR:-$here/.run}" && pwd)
site=$here/src
if [ "${FRESH:-}" = 1 ]; then
  rm -rf "$run/site" && cp -r "$site" "$run/site" && rm -f "$run/site/App_Data/NorriTo.db"
  site=$run/site
fi
db=$site/App_Data/NorriTo.db
[ -f "$db" ] || cat "$site/App_Data/schema.sql" "$site/App_Data/data.sql" | sqlite3 "$db"
mkdir -p "$run/nginx"
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events {}
http {
  include /etc/nginx/mime.types;
  access_log off;
  client_body_temp_path $run/nginx; proxy_temp_path $run/nginx; fastcgi_temp_path $run/nginx;
  uwsgi_temp_path $run/nginx; scgi_temp_path $run/nginx;
  client_max_body_size 10m;
  server {
    listen 127.0.0.1:$port;
    location / {
      root $site;
      fastcgi_pass 127.0.0.1:$fcgi;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_index Default.aspx;
    }
  }
}
CONF
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$fcgi > "$run/fastcgi.log" 2>&1 &
mono_pid=$!
nginx -c "$run/nginx.conf" &
nginx_pid=$!
trap 'kill $nginx_pid $mono_pid 2>/dev/null; wait; exit 0' INT TERM
echo "NorriTo: http://127.0.0.1:$port/"
wait
