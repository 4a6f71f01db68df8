#!/bin/bash
# Builds QuotesProj and serves it on PORT: fastcgi-mono-server4 behind nginx; logs and pids go to RUN_DIR.
set -e
cd "$(dirname "$0")"
SITE=$PWD/src/QuotesProj
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
RUN_DIR=${RUN_DIR:-/tmp/quotesproj-$PORT}
mkdir -p "$RUN_DIR" "$SITE/images"
dotnet build "$SITE" -nologo -v q
[ -f "$SITE/App_Data/Database1.sqlite" ] || sqlite3 "$SITE/App_Data/Database1.sqlite" < "$SITE/App_Data/Database1.sql"
cat > "$RUN_DIR/nginx.conf" <<CONF
daemon off;
pid nginx.pid;
error_log error.log;
events {}
http {
  access_log off;
  client_max_body_size 10m;
  server {
    listen 127.0.0.1:$PORT;
    root $SITE;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
    }
  }
}
CONF
fastcgi-mono-server4 /applications=/:$SITE/ /socket=tcp:127.0.0.1:$FCGI_PORT > "$RUN_DIR/fastcgi.log" 2>&1 &
echo $! > "$RUN_DIR/fastcgi.pid"
nginx -c "$RUN_DIR/nginx.conf" -p "$RUN_DIR" -e "$RUN_DIR/error.log" > "$RUN_DIR/nginx.log" 2>&1 &
echo "QuotesProj: http://127.0.0.1:$PORT/ (stop: kill \$(cat $RUN_DIR/*.pid))"
