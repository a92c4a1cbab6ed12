#!/bin/bash
# ForumProj on this machine.
#   ./forum.sh start  serves the site at http://127.0.0.1:8080/Home.aspx until stopped (Ctrl+C).
#   ./forum.sh test   serves a copy of the site on port 8081 with a fresh database of its own and runs the tests.
# Each installs what is missing (Debian packages), starts PostgreSQL, makes the role and database
# when they are absent and builds the SQL Server stand-in (stubs/) into src/bin/.
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$PWD

sql() { runuser -u postgres -- psql -qtAc "$1"; }

setup() {
    local missing=()
    for package in mono-devel mono-fastcgi-server4 nginx-light postgresql curl; do
        dpkg -s "$package" >/dev/null 2>&1 || missing+=("$package")
    done
    if [ ${#missing[@]} -gt 0 ]; then
        apt-get update
        DEBIAN_FRONTEND=noninteractive apt-get install -y "${missing[@]}"
    fi
    service postgresql start
    until pg_isready -q -h localhost; do sleep 1; done
    [ "$(sql "SELECT 1 FROM pg_roles WHERE rolname = 'forumproj'")" = 1 ] ||
        sql "CREATE ROLE forumproj LOGIN PASSWORD 'forumproj'"
    dotnet build stubs -c Release -v quiet -nologo
}

database() { # name
    if [ "$(sql "SELECT 1 FROM pg_database WHERE datname = '$1'")" != 1 ]; then
        sql "CREATE DATABASE $1 OWNER forumproj"
        PGPASSWORD=forumproj psql -q -h localhost -U forumproj -d "$1" -f db/schema.sql
    fi
}

serve() { # site folder, http port, fastcgi port; runs both servers in the background
    local run
    run=$(mktemp -d)
    cat > "$run/nginx.conf" <<CONF
user www-data;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
    access_log off;
    client_max_body_size 10m;
    server {
        listen 127.0.0.1:$2;
        root $1;
        location / {
            fastcgi_pass 127.0.0.1:$3;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
    fastcgi-mono-server4 /applications=/:"$1"/ /socket=tcp:127.0.0.1:"$3" > "$run/mono.log" 2>&1 &
    MONO=$!
    nginx -c "$run/nginx.conf" -g 'daemon off;' &
    NGINX=$!
    trap 'kill $NGINX $MONO 2>/dev/null || true' EXIT
    for _ in $(seq 90); do
        curl -sf -o /dev/null "http://127.0.0.1:$2/Home.aspx" && return
        sleep 2
    done
    cat "$run/mono.log" "$run/error.log" >&2
    exit 1
}

case "${1:-}" in
start)
    setup
    database forumproj
    serve "$ROOT/src" 8080 9080
    echo "ForumProj: http://127.0.0.1:8080/Home.aspx (Ctrl+C stops it)"
    wait
    ;;
test)
    setup
    sql "DROP DATABASE IF EXISTS forumproj_test"
    database forumproj_test
    site=$(mktemp -d)
    cp -r src/. "$site"
    sed -i 's/Database=forumproj/Database=forumproj_test/' "$site/Web.config"
    serve "$site" 8081 9081
    FORUM_URL=http://127.0.0.1:8081/ dotnet test tests
    ;;
*)
    echo "usage: $0 start|test" >&2
    exit 2
    ;;
esac
