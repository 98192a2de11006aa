<html><head><title>chainduel/detail</title></head><body><h1>chainduel/detail</h1><p><a href="/chainduel/detail.php?close=true">Close</a></p></body></html>
