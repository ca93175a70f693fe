#!/usr/bin/env bash
# Builds the program and runs it on small PDFs.
cd "$(dirname "$0")" && dotnet build -v q -o bin/test || exit 1
t=$(mktemp -d) pass=0 fail=0
run() { out=$(dotnet bin/test/PdfService.dll "$@" | tail -n 3 | tr '\n' ' '); }
ok() { if [ $? = 0 ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1: $out"; fi; }
# pdf FILE CATALOG-ENTRIES OBJECTS; PdfPig rebuilds the bare xref.
pdf() { printf '%%PDF-1.7\n1 0 obj<</Type/Catalog/Pages 2 0 R%s>>endobj\n2 0 obj<</Type/Pages/Kids[]/Count 0>>endobj\n%bxref\ntrailer<</Size 4/Root 1 0 R>>\nstartxref 0\n%%%%EOF\n' "$2" "$3" >"$1"; }
xml='<rsm:CrossIndustryInvoice/>'
pdf "$t/a.pdf" '/Names<</EmbeddedFiles<</Names[(factur-x.xml)<</Type/Filespec/F(factur-x.xml)/EF<</F 3 0 R>>>>]>>>>' \
  "3 0 obj<</Type/EmbeddedFile/Length ${#xml}>>stream\n$xml\nendstream endobj\n"
run "$t/a.pdf"
[[ $out =~ \ result:\ [1-9][0-9]?\ fertig\ $ ]]; ok "invoice found"
cmp -s <(printf %s "$xml") "$t/a.xml"; ok "invoice extracted"
rm -f "$t/a.xml"; mkdir "$t/a.xml"; run "$t/a.pdf"
[[ $out =~ ^result:\ [1-9][0-9]?\ .*a\.xml.*\ fertig\ $ ]]; ok "failed extraction printed"
pdf "$t/b.pdf"; run "$t/b.pdf"
[[ $out == *" result: 0 fertig " && ! -e $t/b.xml ]]; ok "no invoice"
run
[[ $out =~ \ result:\ [1-9][0-9]{2,}\ fertig\ $ ]]; ok "own path is no PDF"
rm -r "$t"
echo "$pass passed, $fail failed"
[ $fail = 0 ]
