#!/bin/bash
# Runs the /Webflow site (WebflowService.svc of 038_WebflowServiceProxy, JSON over webHttp) on
# 127.0.0.1: fastcgi-mono-server4 with the site, and nginx in front of it. The FortisBlue services
# it calls are those of run/services.sh (port FORTIS_WEB_PORT, default 8080); the Webflow settings stay under
# <run-folder>/settings, which 009 and 028 share when their configs name the same folder.
#   run/webflow.sh [run-folder]        build, start, print the base URL
#   run/webflow.sh stop [run-folder]   stop
# Ports: WEBFLOW_WEB_PORT (nginx, default 8082), WEBFLOW_FCGI_PORT (default 9125).
# FORTIS_NO_BUILD=1 skips the build.
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
action=start
if [ "$1" = stop ]; then action=stop; shift; fi
dir=${1:-/tmp/webflow-run}
web_port=${WEBFLOW_WEB_PORT:-8082}
fcgi_port=${WEBFLOW_FCGI_PORT:-9125}
fortis_port=${FORTIS_WEB_PORT:-8080}
case "$(cd "$(dirname "$dir")" 2>/dev/null && pwd)/" in "$root"/*) echo "$0: the run folder must be outside the source tree" >&2; exit 2;; esac
mkdir -p "$dir"
dir=$(cd "$dir" && pwd)

if [ $action = stop ]; then
    [ -f "$dir/nginx/nginx.pid" ] && nginx -c "$dir/nginx/nginx.conf" -s stop 2>/dev/null || true
    [ -f "$dir/fastcgi.pid" ] && kill "$(cat "$dir/fastcgi.pid")" 2>/dev/null || true
    rm -f "$dir/fastcgi.pid"
    exit 0
fi

for tool in fastcgi-mono-server4 nginx; do
    command -v $tool >/dev/null || { echo "$0: $tool is missing (apt-get install -y mono-fastcgi-server4 nginx-light)" >&2; exit 1; }
done

site="$root/038_WebflowServiceProxy"
if [ -z "$FORTIS_NO_BUILD" ]; then
    dotnet build "$site/WebflowServiceProxy.csproj" >"$dir/build.log" 2>&1 || { echo "$0: build failed, see $dir/build.log" >&2; exit 1; }
fi

# The site: the .svc and web.config, with the run folder and the FortisBlue services' port put in.
mkdir -p "$dir/site/bin" "$dir/settings" "$dir/cache" "$dir/log" "$dir/www" "$dir/nginx"
cp "$site"/*.svc "$dir/site/"
sed -e "s#/tmp/webflow-run#$dir#g" -e "s#127.0.0.1:8080/#127.0.0.1:$fortis_port/#g" "$site/web.config" >"$dir/site/web.config"
cp "$site"/bin/Debug/*.dll "$site"/bin/Debug/*.exe "$site"/bin/Debug/*.dll.config "$site"/bin/Debug/*.so "$dir/site/bin/"
ln -sfn "$dir/site" "$dir/www/Webflow"

if [ -f "$dir/fastcgi.pid" ] && kill -0 "$(cat "$dir/fastcgi.pid")" 2>/dev/null; then
    kill "$(cat "$dir/fastcgi.pid")"; sleep 1
fi
cd "$dir"
# ASP.NET runs shadow copies of the assemblies, beside which Mono does not find the native
# stand-ins that their .dll.config maps to: it finds them on the library path.
LD_LIBRARY_PATH="$dir/site/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}" MONO_IOMAP=all nohup fastcgi-mono-server4 /applications=/Webflow:"$dir/site/" \
    /socket=tcp:127.0.0.1:$fcgi_port /logfile="$dir/log/fastcgi.log" /loglevels=Standard \
    >"$dir/log/fastcgi.out" 2>&1 </dev/null &
echo $! >"$dir/fastcgi.pid"

user=""
[ "$(id -u)" = 0 ] && user="user root;"
cat >"$dir/nginx/nginx.conf" <<EOF
$user
worker_processes 1;
daemon on;
pid $dir/nginx/nginx.pid;
error_log $dir/log/nginx-error.log;
events { worker_connections 64; }
http {
    access_log $dir/log/nginx-access.log;
    client_body_temp_path $dir/nginx/body;
    fastcgi_temp_path $dir/nginx/fastcgi;
    proxy_temp_path $dir/nginx/proxy;
    uwsgi_temp_path $dir/nginx/uwsgi;
    scgi_temp_path $dir/nginx/scgi;
    server {
        listen 127.0.0.1:$web_port;
        root $dir/www;
        location /Webflow {
            fastcgi_pass 127.0.0.1:$fcgi_port;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_read_timeout 600;
        }
    }
}
EOF
[ -f "$dir/nginx/nginx.pid" ] && nginx -c "$dir/nginx/nginx.conf" -s stop 2>/dev/null && sleep 1 || true
nginx -c "$dir/nginx/nginx.conf"

# Ready when the site answers its service page.
for i in $(seq 1 60); do
    code=$(curl -s -o /dev/null -w '%{http_code}' "http://127.0.0.1:$web_port/Webflow/WebflowService.svc" || true)
    [ "$code" != 000 ] && [ "$code" != 502 ] && break
    sleep 2
done
echo "http://127.0.0.1:$web_port/Webflow/"
