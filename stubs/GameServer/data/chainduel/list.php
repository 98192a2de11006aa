<html><head><title>chainduel/list</title></head><body><h1>chainduel/list</h1><p><a href="/chainduel/list.php?close=true">Close</a></p></body></html>
