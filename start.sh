#!/usr/bin/env bash
# Builds the site, creates its SQLite databases from the schema files when they are missing and
# serves it on 127.0.0.1:$PORT: nginx in front of Debian's fastcgi-mono-server4.
# SITE (the site root, default src/), PORT (8080), FCGI_PORT (9000) and NO_BUILD=1 may be set.
set -e
cd "$(dirname "$0")"
SITE=$(realpath "${SITE:-src}")
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
RUN=/tmp/evvilin/run-$PORT
[ -n "$NO_BUILD" ] || dotnet build src/EvviLin.csproj
for db in EvreVia Central; do
  [ -f "$SITE/App_Data/$db.db" ] || sqlite3 "$SITE/App_Data/$db.db" < "$SITE/App_Data/$db.sql"
done
# the UploadFolder setting; the site's ~/UploadFiles (photo URLs, Files/Test) is a link to it
UPLOADS=$(sed -n 's/.*key="UploadFolder" value="\([^"]*\)".*/\1/p' "$SITE/Web.config")
mkdir -p "$UPLOADS" "$RUN"
[ -e "$SITE/UploadFiles" ] || ln -s "$UPLOADS" "$SITE/UploadFiles"
cat > "$RUN/nginx.conf" <<CONF
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/error.log;
events {}
http {
  access_log off;
  client_body_temp_path $RUN/body;
  fastcgi_temp_path $RUN/fcgi;
  proxy_temp_path $RUN/proxy;
  uwsgi_temp_path $RUN/uwsgi;
  scgi_temp_path $RUN/scgi;
  client_max_body_size 50m;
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
# the site's own log files (c:\temp\logs\...) land in $RUN
cd "$RUN"
fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:"$FCGI_PORT" &
nginx -c "$RUN/nginx.conf" &
trap 'kill $(jobs -p) 2>/dev/null' EXIT INT TERM
wait -n
