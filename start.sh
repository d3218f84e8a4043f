#!/bin/bash
# Builds the site, creates its database when missing and serves it on 127.0.0.1 through nginx and fastcgi-mono-server4.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
ROOT=$(pwd)/src
dotnet build src/Ixlelin.csproj -nologo -v q
mkdir -p src/App_Data
[ -f src/App_Data/ixlelin.db ] || cat db/ixlelin.sql stubs/signin.sql | sqlite3 src/App_Data/ixlelin.db
TMP=$(mktemp -d)
chmod 755 "$TMP"
cat > "$TMP/nginx.conf" <<CONF
pid $TMP/nginx.pid;
error_log $TMP/error.log;
events {}
http {
	access_log off;
	client_body_temp_path $TMP/body;
	fastcgi_temp_path $TMP/fastcgi;
	proxy_temp_path $TMP/proxy;
	uwsgi_temp_path $TMP/uwsgi;
	scgi_temp_path $TMP/scgi;
	server {
		listen 127.0.0.1:$PORT;
		root $ROOT;
		location / {
			fastcgi_pass 127.0.0.1:$FCGI_PORT;
			include /etc/nginx/fastcgi_params;
			fastcgi_param PATH_INFO "";
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
		}
	}
}
CONF
fastcgi-mono-server4 /applications=/:$ROOT/ /socket=tcp:127.0.0.1:$FCGI_PORT &
FCGI=$!
nginx -c "$TMP/nginx.conf" -g "daemon off;" &
NGINX=$!
trap 'kill $FCGI $NGINX 2>/dev/null; rm -rf "$TMP"' EXIT
trap 'exit 0' INT TERM
echo "http://127.0.0.1:$PORT/UID02142A.aspx?ZZLiveBlock=DEMO"
wait
