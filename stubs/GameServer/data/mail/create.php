<html><head><title>mail/create</title></head><body><h1>mail/create</h1><p><a href="/mail/create.php?close=true">Close</a></p></body></html>
