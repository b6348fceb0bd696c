#!/usr/bin/env bash
# Stand-in for the Ixlelin sign-in service, which is not rebuilt here: it signs in no one and checks
# no password; it writes a ZZLIVEBLOCK row for the user it is given and prints the live block.
# Usage: bash stubs/signin.sh LOGON_ID [DATABASE]   (database: ixlelin)
set -eu
block=$(tr -d '-' < /proc/sys/kernel/random/uuid)
echo "INSERT INTO ZZLIVEBLOCK (LIVE_BLOCK, LOGON_ID, LOGON_LANG) VALUES (:'block', :'id', 'en');" \
	| PGPASSWORD=ixlelin psql -q -h localhost -U ixlelin -d "${2:-ixlelin}" -v ON_ERROR_STOP=1 -v block="$block" -v id="$1"
echo "$block"
