#!/bin/sh
# One check a job; prints "N passed, N failed".
bin=$(pwd)/bin opt=$(pwd)/bin/config.xml
export HOME=$(mktemp -d)
cp tests/*.docx "$HOME" && cd "$HOME"
pass=0 fail=0
check() {
	if eval "$2"; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAILED: $1"; fi
}
run() { mono "$bin/WordToLatex.exe" "$@" 2>&1; }

run -i sample.docx -opt "$opt" >/dev/null
check convert 'grep -q "^\\\\section{Salt \\\\& pepper}$" sample.tex'
check bad-option 'run -x | grep -q "Bad option: -x"'
check missing-input 'run -i none.docx -opt "$opt" | grep -q "Fatal error: Cannot open"'
check missing-options 'run -i sample.docx -opt none.xml | grep -q "Cannot read options"'
run -install
check install 'grep -rq "$bin/WordToLatex.exe" .mono'
run -uninstall
check uninstall '! grep -rq "$bin/WordToLatex.exe" .mono'

mono "$bin/WordToLatex.exe" -i long.docx -opt "$opt" > long.log &
n=0
while [ ! -s long.tex ] && [ $n -lt 500 ]; do sleep 0.02; n=$((n+1)); done
kill -INT $!
wait
check interrupt 'grep -q "Process interrupted" long.log && ! grep -q "end{document}" long.tex'

echo "$pass passed, $fail failed"
[ $fail = 0 ]
