#!/usr/bin/env bash
# Builds the game and runs the player (the start). Typed commands are read from standard input,
# one a line; a file of commands can be piped in. See README.md.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build player/Player.csproj -nologo -v q -clp:ErrorsOnly
export GAME_SERVER_URL="${GAME_SERVER_URL:-http://127.0.0.1:8007}"
dotnet player/bin/Debug/net10.0/Player.dll
