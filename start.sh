#!/bin/bash
# Builds PEM, creates its SQLite database when missing, and serves http://127.0.0.1:$PORT/Tasks.aspx
# (PORT defaults to 8080) through nginx and Mono's FastCGI server (on PORT+1) until stopped.
set -e
cd "$(dirname "$0")"
dotnet build src/PEM -nologo -v q
site=$PWD/src/PEM
port=${PORT:-8080}
[ -f "$site/App_Data/PersonalExpenseDB.sqlite" ] || sqlite3 "$site/App_Data/PersonalExpenseDB.sqlite" < "$site/App_Data/PersonalExpenseDB.sql"
run=$(mktemp -d)
cat > "$run/nginx.conf" <<CONF
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
    access_log off;
    client_body_temp_path $run;
    server {
        listen 127.0.0.1:$port;
        root $site;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$((port + 1));
        }
    }
}
CONF
trap 'kill $(jobs -p) 2>/dev/null; rm -rf "$run"' EXIT
trap exit INT TERM
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$((port + 1)) &
nginx -c "$run/nginx.conf" -g 'daemon off;' &
echo "PEM: http://127.0.0.1:$port/Tasks.aspx"
wait
