#!/bin/sh
# Starts CUPS, the print spooler that PPHelper uses here, with two paused printers and no device behind
# them: Office (the default) and Label. Queued jobs stay until they are cancelled.
lpstat -r | grep -q "is running" || cupsd
timeout 30 sh -c 'until lpstat -r | grep -q "is running"; do sleep 1; done'
for p in Label Office; do
  lpadmin -p $p -E -v file:///dev/null && cupsdisable $p
done
lpadmin -d Office
