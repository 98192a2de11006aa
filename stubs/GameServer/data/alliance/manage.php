<html><head><title>alliance/manage</title></head><body><h1>alliance/manage</h1><p><a href="/alliance/manage.php?close=true">Close</a></p></body></html>
