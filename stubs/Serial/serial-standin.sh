#!/usr/bin/env bash
# Stand-in for the till's serial scale, barcode scanner and pole display: a pseudo-terminal
# (socat) that the port settings point at, with this script answering on its other side.
#   serial-standin.sh scale PORT WEIGHT     answers each scale protocol's request with WEIGHT:
#                                           "P" (Other) -> "  WEIGHTkg\r\n", "W" (DataLogic) ->
#                                           "+WEIGHT\r", "$" (Dibal) -> "WEIGHT"
#   serial-standin.sh scanner PORT BARCODE  writes BARCODE and "\r\n" once the port is opened
#   serial-standin.sh display PORT FILE     keeps what the till sends its pole display in FILE
# PORT is the path of the link to the pseudo-terminal, e.g. /tmp/ttyScale. Stop it with kill.
set -u
case "$1" in
  scale)
    exec socat pty,raw,echo=0,link="$2" EXEC:"$0 answer $3" ;;
  scanner)
    exec socat pty,raw,echo=0,wait-slave,link="$2" EXEC:"$0 write $3" ;;
  display)
    exec socat -u pty,raw,echo=0,link="$2" CREATE:"$3" ;;
  answer)
    while IFS= read -r -n1 c; do
      case "$c" in
        P) printf '  %skg\r\n' "$2" ;;
        W) printf '+%s\r' "$2" ;;
        '$') printf '%s' "$2" ;;
      esac
    done ;;
  write)
    printf '%s\r\n' "$2"
    exec cat >/dev/null ;;
esac
