#!/usr/bin/env bash
# Builds and starts the portal: the GePG stand-in, fastcgi-mono-server4 and nginx on 127.0.0.1.
# Usage: bash scripts/start.sh        Stop: bash scripts/start.sh stop
# Settings: PORT (default 8080; fastcgi uses PORT+1), WEBROOT (default src/).
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
port=${PORT:-8080}
web=${WEBROOT:-$root/src}
run="$root/.run/$port"
mkdir -p "$run"
for pid in "$run"/*.pid; do [ -f "$pid" ] && { kill "$(cat "$pid")" 2>/dev/null || true; }; rm -f "$pid"; done
[ "$1" = stop ] && exit 0
bash "$root/scripts/install.sh"
dotnet build "$root/src/LANVIRIA.csproj" -nologo -v q
bash "$root/scripts/create-db.sh" "$web/App_Data/OSS.db"
mkdir -p "$run/tmp" "$run/nginx" "$web/App_Data/Mail" "$web/App_Data/Attachments"
export TMPDIR="$run/tmp"
curl -s -m 2 -o /dev/null -X POST http://127.0.0.1:8090/ || { python3 "$root/stubs/gepg/gepg_server.py" 8090 >"$run/gepg.log" 2>&1 & echo $! >"$run/gepg.pid"; }
cd "$web"
fastcgi-mono-server4 /applications=/:"$web" /socket=tcp:127.0.0.1:$((port + 1)) >"$run/fastcgi.log" 2>&1 & echo $! >"$run/fastcgi.pid"
cat >"$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx/nginx.pid;
error_log $run/nginx/error.log;
events {}
http {
    access_log off;
    client_body_temp_path $run/nginx/body;
    fastcgi_temp_path $run/nginx/fastcgi;
    proxy_temp_path $run/nginx/proxy;
    uwsgi_temp_path $run/nginx/uwsgi;
    scgi_temp_path $run/nginx/scgi;
    client_max_body_size 20m;
    server {
        listen 127.0.0.1:$port;
        root $web;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_read_timeout 300;
            fastcgi_pass 127.0.0.1:$((port + 1));
        }
    }
}
CONF
nginx -c "$run/nginx.conf" >"$run/nginx.log" 2>&1 & echo $! >"$run/nginx.pid"
for i in $(seq 1 120); do
    curl -sf -o /dev/null -m 60 "http://127.0.0.1:$port/" && break
    sleep 1
done
echo "LANVIRIA is running at http://127.0.0.1:$port/"
