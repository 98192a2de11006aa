<html><head><title>mail/inbox</title></head><body><h1>mail/inbox</h1><p><a href="/mail/inbox.php?close=true">Close</a></p></body></html>
