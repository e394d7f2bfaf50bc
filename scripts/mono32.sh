#!/bin/bash
# Installs Debian's Mono (class libraries) and unpacks the 32-bit Mono runtime of
# the machine's 32-bit sister architecture (and the facade assemblies of mono-devel)
# into .mono32/; prints nothing on success.
# Usage: scripts/mono32.sh            (install only)
#        scripts/mono32.sh PROG ARGS  (install, then run PROG.exe under 32-bit Mono)
set -e
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
M32="$ROOT/.mono32"
case "$(dpkg --print-architecture)" in
  arm64) ARCH=armhf ;;
  amd64) ARCH=i386 ;;
  *) echo "no 32-bit sister architecture for $(dpkg --print-architecture)" >&2; exit 1 ;;
esac
if [ ! -x "$M32/usr/bin/mono-sgen" ]; then
  export DEBIAN_FRONTEND=noninteractive
  dpkg --add-architecture "$ARCH"
  apt-get update -qq >/dev/null
  apt-get install -y -qq mono-runtime libmono-i18n-cjk4.0-cil libmono-system-xml-linq4.0-cil \
    libmono-system-runtime4.0-cil libmono-system-runtime-serialization4.0-cil \
    "libc6:$ARCH" "libgcc-s1:$ARCH" "zlib1g:$ARCH" "libgssapi-krb5-2:$ARCH" >/dev/null
  rm -rf "$M32" && mkdir -p "$M32/deb"
  (cd "$M32/deb" && apt-get download -qq "mono-runtime-sgen:$ARCH" "mono-runtime-common:$ARCH" >/dev/null 2>&1)
  for d in "$M32"/deb/*.deb; do dpkg -x "$d" "$M32"; done
  (cd "$M32/deb" && apt-get download -qq mono-devel >/dev/null 2>&1 && dpkg -x mono-devel_*.deb "$M32/devel")
  cp -r "$M32/etc" "$M32/cfg"
  grep -rl 'mono_libdir' "$M32/cfg" | xargs -r sed -i "s|\$mono_libdir|$M32/usr/lib|g"
fi
if [ $# -gt 0 ]; then
  export MONO_CFG_DIR="$M32/cfg" MONO_PATH="$M32/devel/usr/lib/mono/4.5/Facades"
  exec "$M32/usr/bin/mono-sgen" "$@"
fi
