src/bin/DinamicDDL.dll: src/*.cs
	mkdir -p src/bin
	mcs -t:library -out:$@ -r:System.Web -r:System.Configuration -r:System.Data src/*.cs

run: src/bin/DinamicDDL.dll
	python3 stubs/sqlserver.py & \
	fastcgi-mono-server4 /applications=/:$(CURDIR)/src /socket=tcp:127.0.0.1:9000 & \
	nginx -c $(CURDIR)/nginx.conf

test: src/bin/DinamicDDL.dll
	python3 tests/page.py
