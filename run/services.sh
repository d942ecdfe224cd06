#!/bin/bash
# Runs the /FortisBlueServices site (DocumentService.svc, AdministrationService.svc, Setup.aspx of
# 033_FortisBlueServices) and beside it the /FortisBlueClient site (035_UserClient: the viewer
# WebImageViewer.aspx and the other pages) and the /FormIt site (FormItService.svc of
# 032_FormItServiceProxy, JSON over webHttp) on 127.0.0.1: PostgreSQL through run/db.sh,
# fastcgi-mono-server4 with the sites, and nginx in front of them.
#   run/services.sh [run-folder]        build, start, print the base URL
#   run/services.sh stop [run-folder]   stop
# The site (its .svc/.aspx files, web.config and bin/) is copied to <run-folder>/site; files, logs,
# nginx's and the database's state stay under the run folder (argument, else FORTIS_RUN_DIR).
# Ports: FORTIS_WEB_PORT (nginx, default 8080), FORTIS_FCGI_PORT (default 9123), FORTIS_DB_PORT
# (run/db.sh, default 55432), LDAP_PORT (the directory of the users, run/ldap.sh with
# run/fortis.ldif, default 3389). FORTIS_NO_BUILD=1 skips the build.
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
action=start
if [ "$1" = stop ]; then action=stop; shift; fi
dir=${1:-$FORTIS_RUN_DIR}
web_port=${FORTIS_WEB_PORT:-8080}
fcgi_port=${FORTIS_FCGI_PORT:-9123}
db_port=${FORTIS_DB_PORT:-55432}
ldap_port=${LDAP_PORT:-3389}
if [ -z "$dir" ]; then echo "usage: $0 [stop] <run-folder>  (or set FORTIS_RUN_DIR)" >&2; exit 2; fi
case "$(cd "$(dirname "$dir")" 2>/dev/null && pwd)/" in "$root"/*) echo "$0: the run folder must be outside the source tree" >&2; exit 2;; esac
mkdir -p "$dir"
dir=$(cd "$dir" && pwd)

if [ $action = stop ]; then
    [ -f "$dir/nginx/nginx.pid" ] && nginx -c "$dir/nginx/nginx.conf" -s stop 2>/dev/null || true
    [ -f "$dir/fastcgi.pid" ] && kill "$(cat "$dir/fastcgi.pid")" 2>/dev/null || true
    rm -f "$dir/fastcgi.pid"
    "$root/run/ldap.sh" stop "$dir/ldap"
    "$root/run/db.sh" stop "$dir"
    exit 0
fi

for tool in fastcgi-mono-server4 nginx; do
    command -v $tool >/dev/null || { echo "$0: $tool is missing (apt-get install -y mono-fastcgi-server4 nginx-light)" >&2; exit 1; }
done

site="$root/033_FortisBlueServices"
client="$root/035_UserClient"
formit="$root/032_FormItServiceProxy"
if [ -z "$FORTIS_NO_BUILD" ]; then
    dotnet build "$site/FortisBlueServices.csproj" >"$dir/build.log" 2>&1 || { echo "$0: build failed, see $dir/build.log" >&2; exit 1; }
    dotnet build "$client/UserClient.csproj" >>"$dir/build.log" 2>&1 || { echo "$0: build failed, see $dir/build.log" >&2; exit 1; }
    dotnet build "$formit/FormItServiceProxy.csproj" >>"$dir/build.log" 2>&1 || { echo "$0: build failed, see $dir/build.log" >&2; exit 1; }
fi

FORTIS_DB_PORT=$db_port "$root/run/db.sh" "$dir" >/dev/null
if ! { [ -f "$dir/ldap/slapd.pid" ] && kill -0 "$(cat "$dir/ldap/slapd.pid")" 2>/dev/null; }; then
    LDAP_PORT=$ldap_port "$root/run/ldap.sh" start "$dir/ldap" "$root/run/fortis.ldif" >/dev/null
fi
export LDAPURI=ldap://127.0.0.1:$ldap_port

# The site: markup and web.config, with the run folder and the database port put in.
mkdir -p "$dir/site/bin" "$dir/files" "$dir/log" "$dir/license" "$dir/export" "$dir/www" "$dir/nginx"
cp "$site"/*.svc "$site"/*.aspx "$dir/site/"
sed -e "s#/tmp/fortis-run#$dir#g" -e "s#Port=55432#Port=$db_port#g" "$site/web.config" >"$dir/site/web.config"
cp "$site"/bin/Debug/*.dll "$site"/bin/Debug/*.dll.config "$site"/bin/Debug/*.so "$dir/site/bin/"
ln -sfn "$dir/site" "$dir/www/FortisBlueServices"
# the client's admin start page reads the site's web.config in the folder beside its own
ln -sfn site "$dir/FortisBlueServices"

# The client site: its markup (in the folders of the pages), Global.asax and web.config, with the
# run folder and the web port put in.
mkdir -p "$dir/client/bin" "$dir/upload"
(cd "$client" && for f in *.aspx *.asax */*.aspx; do
    case $f in src/*|bin/*|obj/*) continue;; esac
    mkdir -p "$dir/client/$(dirname "$f")" && cp "$f" "$dir/client/$f"
done)
sed -e "s#/tmp/fortis-run#$dir#g" -e "s#127.0.0.1:8080#127.0.0.1:$web_port#g" "$client/web.config" >"$dir/client/web.config"
cp "$client"/bin/Debug/*.dll "$client"/bin/Debug/*.dll.config "$client"/bin/Debug/*.so "$dir/client/bin/"
ln -sfn "$dir/client" "$dir/www/FortisBlueClient"
# the services read the client's web.config in the folder beside their own
ln -sfn client "$dir/FortisBlueClient"
# the export and print pages link the rendition cache relative to SelbeLix/
mkdir -p "$dir/client/RenditionCache" && ln -sfn ../RenditionCache "$dir/client/SelbeLix/RenditionCache"

# The FormIt site: the .svc and web.config, with the run folder and the web port put in; its
# settings and data stay in <run-folder>/formit, outside the site.
mkdir -p "$dir/formit-site/bin" "$dir/formit"
cp "$formit"/*.svc "$dir/formit-site/"
sed -e "s#/tmp/fortis-run#$dir#g" -e "s#127.0.0.1:8080/#127.0.0.1:$web_port/#g" "$formit/web.config" >"$dir/formit-site/web.config"
cp "$formit"/bin/Debug/*.dll "$formit"/bin/Debug/*.dll.config "$formit"/bin/Debug/*.so "$dir/formit-site/bin/"
ln -sfn "$dir/formit-site" "$dir/www/FormIt"

# Mono's registry (HKEY_CLASSES_ROOT under MONO_REGISTRY_PATH): the Content Type of the image file
# types as Windows registers them, by which the sites tell images (run/registry).
mkdir -p "$dir/registry" && cp -r "$root/run/registry/." "$dir/registry/"

if [ -f "$dir/fastcgi.pid" ] && kill -0 "$(cat "$dir/fastcgi.pid")" 2>/dev/null; then
    kill "$(cat "$dir/fastcgi.pid")"; sleep 1
fi
cd "$dir"
# ASP.NET runs shadow copies of the assemblies, beside which Mono does not find the native
# stand-ins that their .dll.config maps to: it finds them on the library path.
LD_LIBRARY_PATH="$dir/site/bin:$dir/client/bin:$dir/formit-site/bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}" MONO_IOMAP=all MONO_REGISTRY_PATH="$dir/registry" nohup fastcgi-mono-server4 /applications=/FortisBlueServices:"$dir/site/",/FortisBlueClient:"$dir/client/",/FormIt:"$dir/formit-site/" \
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
    client_max_body_size 100m;
    server {
        listen 127.0.0.1:$web_port;
        root $dir/www;
        location /FortisBlueClient {
            fastcgi_pass 127.0.0.1:$fcgi_port;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_read_timeout 600;
        }
        location /FormIt {
            fastcgi_pass 127.0.0.1:$fcgi_port;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_read_timeout 600;
        }
        location /FortisBlueServices {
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
    code=$(curl -s -o /dev/null -w '%{http_code}' "http://127.0.0.1:$web_port/FortisBlueServices/DocumentService.svc" || true)
    [ "$code" != 000 ] && [ "$code" != 502 ] && break
    sleep 2
done
echo "http://127.0.0.1:$web_port/FortisBlueServices/"
