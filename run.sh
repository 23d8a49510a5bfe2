#!/bin/bash
# ./run.sh       installs what is missing, builds and serves http://127.0.0.1:8080/ in the foreground.
# ./run.sh test  the same from the seeded database, then runs the tests and stops what it started.
set -e
cd "$(dirname "$0")"
command -v mono nginx fastcgi-mono-server4 > /dev/null || { apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete mono-fastcgi-server4 nginx; }
dotnet build src
data=$PWD/src/App_Data
mkdir -p $data/blobs
[ "$1" != test ] || rm -f $data/eyeofdrone.db
cat > $data/nginx.conf <<CONF
pid nginx.pid;
error_log stderr;
events {}
http {
  access_log off;
  server {
    listen 127.0.0.1:8080;
    root $PWD/src;
    location / {
      fastcgi_pass 127.0.0.1:9000;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
CONF
npm install --silent --prefix $data/azurite azurite@3.37.0
trap 'kill $(jobs -p) 2> /dev/null' EXIT
$data/azurite/node_modules/.bin/azurite-blob --blobHost 127.0.0.1 --blobPort 10000 --location $data/blobs --silent --skipApiVersionCheck --disableTelemetry &
fastcgi-mono-server4 /applications=/:$PWD/src /socket=tcp:127.0.0.1:9000 &
nginx -c $data/nginx.conf -p $data/ -g 'daemon off;' &
if [ "$1" != test ]; then
    wait
    exit
fi
curl -s --retry 120 --retry-connrefused --retry-delay 1 -o /dev/null http://127.0.0.1:10000/
curl -sf --retry 120 --retry-connrefused --retry-delay 1 -o /dev/null http://127.0.0.1:8080/tables/UserProfile
dotnet test tests
