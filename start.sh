#!/usr/bin/env bash
# Builds the suite, then serves the three web apps and the two SOAP stand-ins (CRM service, client
# service) on http://127.0.0.1:8091 with nginx and fastcgi-mono-server4. Ctrl-C stops both.
# The web apps' Web.config files point at the stand-ins on this port.
set -eu
top=$(cd "$(dirname "$0")" && pwd)
port=8091
fcgi_port=9091

if [ "${NO_BUILD:-}" != 1 ]; then
  dotnet build "$top/Suite.sln" -nologo -v q
fi

run=$(mktemp -d)
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log $run/nginx.err;
events {}
http {
  access_log off;
  # Posted forms and pages stay in memory: the worker processes may not write to $run.
  client_body_buffer_size 1m;
  fastcgi_max_temp_file_size 0;
  server {
    listen 127.0.0.1:$port;
    location / {
      root $top;
      index Default.aspx;
      fastcgi_index Default.aspx;
      fastcgi_pass 127.0.0.1:$fcgi_port;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
CONF

apps="/BeyondDuplicateCheck3:$top/BeyondDuplicateCheck3/src"
apps="$apps,/BeyondNotes:$top/BeyondNotes/src"
apps="$apps,/BeyondSms:$top/BeyondSms/src"
apps="$apps,/mscrmservices:$top/stubs/CrmServer"
apps="$apps,/BeyondWebService:$top/stubs/ClientService"

fastcgi-mono-server4 /applications="$apps" /socket=tcp:127.0.0.1:$fcgi_port > "$run/fastcgi.log" 2>&1 &
fcgi_pid=$!
nginx -c "$run/nginx.conf" &
nginx_pid=$!

stop() {
  trap - INT TERM EXIT
  kill "$nginx_pid" "$fcgi_pid" 2>/dev/null || true
  wait "$nginx_pid" "$fcgi_pid" 2>/dev/null || true
  rm -rf "$run"
}
trap stop INT TERM EXIT

base="http://127.0.0.1:$port"
echo "Duplicate check:   $base/BeyondDuplicateCheck3/Default.aspx?oType=1&oTypeName=account&oId=a0000000-0000-0000-0000-000000000003"
echo "Duplicate scan:    $base/BeyondDuplicateCheck3/DuplicateItems.aspx"
echo "Contacts:          $base/BeyondDuplicateCheck3/ContactList.aspx?accountid=a0000000-0000-0000-0000-00000000000e"
echo "Check parameters:  $base/BeyondDuplicateCheck3/CheckParameters.aspx?oId=a0000000-0000-0000-0000-000000000003"
echo "Manual merge:      $base/BeyondDuplicateCheck3/ManualMerge.aspx?Master=a0000000-0000-0000-0000-000000000003&Item0=a0000000-0000-0000-0000-000000000004&Item1=a0000000-0000-0000-0000-000000000005"
echo "Notes:             $base/BeyondNotes/ShowNotes.aspx?type=1&typename=account&id=a0000000-0000-0000-0000-00000000000e"
echo "SMS:               $base/BeyondSms/SendSMS.aspx?oId=c0000000-0000-0000-0000-000000000001"
echo "CRM stand-in:      $base/mscrmservices/2006/crmservice.asmx, $base/mscrmservices/2006/MetadataService.asmx"
echo "Client stand-in:   $base/BeyondWebService/BeyondClientService.asmx"
echo "Ctrl-C stops them."
# Either one ending (a port already taken, say) stops the other.
wait -n "$nginx_pid" "$fcgi_pid"
