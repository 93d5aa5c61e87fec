import os, re, subprocess, time, urllib.parse, urllib.request

URL = 'http://127.0.0.1:8080/DinamicDDL.aspx'
CHOOSE = ('0', '-انتخاب کنید-')


def get(form=None):
    return urllib.request.urlopen(URL, form and urllib.parse.urlencode(form).encode(), 60).read().decode()


def pick(page, target, **values):
    return get(dict(re.findall(r'name="(__\w+)" id="\w+" value="([^"]*)"', page), **values, __EVENTTARGET=target))


def options(page, name):
    return re.findall(r'value="([^"]*)">([^<]*)<', page.split('name="%s"' % name)[1].split('</select>')[0])


server = subprocess.Popen(['make', 'run'], start_new_session=True)
passed = 0
try:
    for _ in range(60):
        try:
            page = get()
            break
        except OSError:
            time.sleep(2)
    states = pick(page, 'ddlCountry', ddlCountry='1')
    assert options(states, 'ddlState') == [CHOOSE, ('1', 'تهران'), ('2', 'فارس')], 'country'
    passed += 1
    cities = pick(states, 'ddlState', ddlCountry='1', ddlState='1')
    assert options(cities, 'ddlCity') == [CHOOSE, ('ری', 'ری'), ('شمیرانات', 'شمیرانات')], 'state'
    passed += 1
except Exception as e:
    print('failed:', repr(e))
os.killpg(server.pid, 15)
server.wait()
print(f'{passed} passed, {2 - passed} failed')
exit(passed < 2)
