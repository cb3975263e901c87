#!/bin/sh
# Writes the chat client's startup files, as the (absent) login program would: Startup/StartupParameter.txt
# and Startup/AppStart.txt, each the Base64 of its JSON (what StartUpLogic reads), for a user of the
# server stand-in (stubs/ServerStandIn/data.json).
# usage: startup-files.sh <client folder> [uid] [token] [name]
dir=$1; uid=${2:-u1001}; token=${3:-tok-u1001}; name=${4:-张三}
mkdir -p "$dir/Startup"
printf '{"UserId":"%s","UserName":"%s","LoginName":"%s","Token":"%s"}' "$uid" "$name" "$uid" "$token" | base64 -w0 > "$dir/Startup/StartupParameter.txt"
printf '{"UserId":"%s","UserName":"%s","SsoToken":"%s","Watermark":"%s"}' "$uid" "$name" "$token" "$name" | base64 -w0 > "$dir/Startup/AppStart.txt"
