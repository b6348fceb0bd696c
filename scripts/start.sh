#!/usr/bin/env bash
# Starts UID02201A: PostgreSQL with the database ixlelin (db/ loaded where it is missing), the build,
# the site in site/, mono-fastcgi-server4 behind nginx on 127.0.0.1:$PORT; prints the address signed in
# as ADMIN (USER_ID=GUEST for the ACCESS-only user), serves until stopped, then stops what it started.
set -eu
cd "$(dirname "$0")/.."
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
bash scripts/db.sh ixlelin keep
rm -rf site && mkdir -p site/bin
dotnet build src/Ixlelin.csproj -c Release -o site/bin -nologo -v q
cp web/web.config site/
cat > site/nginx.conf <<CONF
daemon off;
pid $PWD/site/nginx.pid;
error_log stderr;
events {}
http {
	access_log off;
	client_body_temp_path $PWD/site/tmp;
	fastcgi_temp_path $PWD/site/tmp;
	server {
		listen 127.0.0.1:$PORT;
		location / {
			include /etc/nginx/fastcgi_params;
			fastcgi_param PATH_INFO "";
			fastcgi_param SCRIPT_FILENAME $PWD/site\$fastcgi_script_name;
			fastcgi_pass 127.0.0.1:$FCGI_PORT;
		}
	}
}
CONF
mkdir -p site/tmp
fastcgi-mono-server4 /applications=/:"$PWD/site" /socket=tcp:127.0.0.1:$FCGI_PORT > site/fastcgi.log 2>&1 &
fcgi=$!
nginx -c "$PWD/site/nginx.conf" &
web=$!
trap 'kill $web $fcgi 2>/dev/null; wait 2>/dev/null' EXIT INT TERM
block=$(bash stubs/signin.sh "${USER_ID:-ADMIN}")
echo "http://127.0.0.1:$PORT/UID02201A.aspx?ZZLiveBlock=$block&ZZEventArgs=RETRIEVE"
wait
