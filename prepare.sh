#!/usr/bin/env bash
# Prepares what the server and its tests need: Mono and MariaDB (Debian packages, installed when
# missing), a private MariaDB on 127.0.0.1:$KFN_DB_PORT with its data under .run/, and the
# databases made from db/. Sourced by test.sh and start.sh.
set -e
ROOT=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
export KFN_DB_PORT=${KFN_DB_PORT:-3307} KFN_DB_USER=${KFN_DB_USER:-sa} KFN_DB_PASSWORD=${KFN_DB_PASSWORD:-kfn-sa}
export KFN_DB_INSTANCE="127.0.0.1,$KFN_DB_PORT" MONO_IOMAP=all
RUN="$ROOT/.run"
if ! command -v mono >/dev/null || ! command -v mariadbd >/dev/null || ! command -v lha >/dev/null; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete mariadb-server mariadb-client lhasa >/dev/null
fi
SQL() { mariadb --protocol=socket --socket="$RUN/mysqld.sock" -uroot --default-character-set=utf8mb4 "$@"; }
if ! SQL -e "SELECT 1" >/dev/null 2>&1; then
    rm -rf "$RUN/mariadb" && mkdir -p "$RUN/tmp"
    mariadb-install-db --no-defaults --user=root --datadir="$RUN/mariadb" >/dev/null
    # its own tmpdir: a MariaDB server that starts deletes the #sql* files in its tmpdir, a running server's internal temporary tables among them
    (mariadbd --no-defaults --user=root --datadir="$RUN/mariadb" --tmpdir="$RUN/tmp" --socket="$RUN/mysqld.sock" \
        --pid-file="$RUN/mysqld.pid" --bind-address=127.0.0.1 --port="$KFN_DB_PORT" \
        --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci \
        --log-error="$RUN/mysqld.log" &) 
    for _ in $(seq 60); do SQL -e "SELECT 1" >/dev/null 2>&1 && break; sleep 1; done
fi
for host in % localhost; do
    SQL -e "CREATE USER IF NOT EXISTS '$KFN_DB_USER'@'$host' IDENTIFIED BY '$KFN_DB_PASSWORD';
            GRANT ALL PRIVILEGES ON *.* TO '$KFN_DB_USER'@'$host' WITH GRANT OPTION;"
done
# kfn_load_db NAME FOLDER [FILE...]: (re)creates database NAME from the SQL files of db/FOLDER and the FILEs
kfn_load_db() {
    SQL -e "DROP DATABASE IF EXISTS \`$1\`; CREATE DATABASE \`$1\`;"
    cat "$ROOT"/db/"$2"/*.sql "${@:3}" | SQL "$1"
}
# the basic database keeps the common settings (no project) and the fittings links in the project database's tables and procedures for them
kfn_load_db "ＦＮ基本情報" kihon "$ROOT"/db/buken/{S120_master,W030_SettingCondition,S180_TateguKanrenMasterMaintenance}.sql \
    "$ROOT"/db/buken/MST_{CALC_OPTION,AUTO_BUI,SHOT_BUI,MINUS_BUI,DAI_SHO_BUI,TATEGU_KANREN}.table.sql
kfn_load_db "F100_新規物件" buken
kfn_load_db "F100_名称マスタ基本" meisho
kfn_load_db "F100_仕上リスト基本" shiage
# The system folders (SystemFolder: <SYSTEM_FOLDER_ROOT>/<FOLDER_TYPE>, the server runs in .run) and
# the database files that the server attaches from them: the project templates in H and BUKEN_FILE, the name-master
# and finish-list master databases (when loaded) in MA and SA.
DATA="$RUN/data"
for folder in D H N B MA SA CONFIG BUKEN_FILE DIFF_MAKE LOCAL_FUSEZU_DIR REMOVE TYAKKO V8_BUKEN; do mkdir -p "$DATA/$folder"; done
# kfn_db_file NAME PATH: writes database NAME as the file pair PATH.mdf/.ldf (the stand-in's format)
kfn_db_file() {
    mariadb-dump --socket="$RUN/mysqld.sock" -uroot --default-character-set=utf8mb4 --routines --triggers \
        --skip-add-locks --skip-comments "$1" > "$2.mdf"
    : > "$2.ldf"
}
kfn_db_file "F100_新規物件" "$DATA/H/F100_新規物件"
kfn_db_file "F100_新規物件" "$DATA/H/F90_新規物件"    # the Ver9 template: the same tables
kfn_db_file "F100_新規物件" "$DATA/BUKEN_FILE/F100_新規物件"    # the empty V9 project of the V8 import
# bcp.exe where the server looks for it when SQL Server's registry keys are absent: <D>\110\Tools\Binn
dotnet build "$ROOT/stubs/bcp" -nologo -v q -o "$DATA/D/110/Tools/Binn" >/dev/null
for master in MA:F100_名称マスタ基本 SA:F100_仕上リスト基本; do
    if [ -n "$(SQL -N -e "SHOW DATABASES LIKE '${master#*:}'")" ]; then kfn_db_file "${master#*:}" "$DATA/${master%%:*}/${master#*:}"; fi
done
